namespace ParaLab.Properties
{
    /// <summary>
    /// A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources()
        {
        }

        /// <summary>
        /// Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ParaLab.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// Overrides the current thread's CurrentUICulture property for all
        /// resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        private static global::System.Drawing.Bitmap GetBitmap(string name)
        {
            object obj = ResourceManager.GetObject(name, resourceCulture);
            return ((global::System.Drawing.Bitmap)(obj));
        }

        private static string GetText(string name)
        {
            return ResourceManager.GetString(name, resourceCulture);
        }

        internal static global::System.Drawing.Bitmap ButtonCancelImage { get { return GetBitmap("ButtonCancelImage"); } }
        internal static global::System.Drawing.Bitmap ButtonHelpImage { get { return GetBitmap("ButtonHelpImage"); } }
        internal static global::System.Drawing.Bitmap ButtonOKImage { get { return GetBitmap("ButtonOKImage"); } }

        internal static global::System.Drawing.Bitmap CompleteGraphTopologyButton1Image { get { return GetBitmap("CompleteGraphTopologyButton1Image"); } }
        internal static global::System.Drawing.Bitmap CompleteGraphTopologyButton1SelectedImage { get { return GetBitmap("CompleteGraphTopologyButton1SelectedImage"); } }
        internal static global::System.Drawing.Bitmap CompleteGraphTopologyButton2Image { get { return GetBitmap("CompleteGraphTopologyButton2Image"); } }
        internal static global::System.Drawing.Bitmap CompleteGraphTopologyButton2SelectedImage { get { return GetBitmap("CompleteGraphTopologyButton2SelectedImage"); } }
        internal static global::System.Drawing.Bitmap CompleteGraphTopologyButton3Image { get { return GetBitmap("CompleteGraphTopologyButton3Image"); } }
        internal static global::System.Drawing.Bitmap CompleteGraphTopologyButton3SelectedImage { get { return GetBitmap("CompleteGraphTopologyButton3SelectedImage"); } }
        internal static global::System.Drawing.Bitmap CompleteGraphTopologyButton4Image { get { return GetBitmap("CompleteGraphTopologyButton4Image"); } }
        internal static global::System.Drawing.Bitmap CompleteGraphTopologyButton4SelectedImage { get { return GetBitmap("CompleteGraphTopologyButton4SelectedImage"); } }
        internal static string CompleteGraphTopologyDescription { get { return GetText("CompleteGraphTopologyDescription"); } }
        internal static global::System.Drawing.Bitmap CompleteGraphTopologyImage { get { return GetBitmap("CompleteGraphTopologyImage"); } }
        internal static string CompleteGraphTopologyName { get { return GetText("CompleteGraphTopologyName"); } }

        internal static string DataExchangeTypeMessages { get { return GetText("DataExchangeTypeMessages"); } }
        internal static string DataExchangeTypePackages { get { return GetText("DataExchangeTypePackages"); } }

        internal static string ErrorCaption { get { return GetText("ErrorCaption"); } }
        internal static string ErrorInvalidText { get { return GetText("ErrorInvalidText"); } }
        internal static string ErrorLargeText { get { return GetText("ErrorLargeText"); } }
        internal static string ErrorSmallText { get { return GetText("ErrorSmallText"); } }

        internal static global::System.Drawing.Bitmap FarmTopologyButton1Image { get { return GetBitmap("FarmTopologyButton1Image"); } }
        internal static global::System.Drawing.Bitmap FarmTopologyButton1SelectedImage { get { return GetBitmap("FarmTopologyButton1SelectedImage"); } }
        internal static global::System.Drawing.Bitmap FarmTopologyButton2Image { get { return GetBitmap("FarmTopologyButton2Image"); } }
        internal static global::System.Drawing.Bitmap FarmTopologyButton2SelectedImage { get { return GetBitmap("FarmTopologyButton2SelectedImage"); } }
        internal static global::System.Drawing.Bitmap FarmTopologyButton3Image { get { return GetBitmap("FarmTopologyButton3Image"); } }
        internal static global::System.Drawing.Bitmap FarmTopologyButton3SelectedImage { get { return GetBitmap("FarmTopologyButton3SelectedImage"); } }
        internal static global::System.Drawing.Bitmap FarmTopologyButton4Image { get { return GetBitmap("FarmTopologyButton4Image"); } }
        internal static global::System.Drawing.Bitmap FarmTopologyButton4SelectedImage { get { return GetBitmap("FarmTopologyButton4SelectedImage"); } }
        internal static string FarmTopologyDescription { get { return GetText("FarmTopologyDescription"); } }
        internal static global::System.Drawing.Bitmap FarmTopologyImage { get { return GetBitmap("FarmTopologyImage"); } }
        internal static string FarmTopologyName { get { return GetText("FarmTopologyName"); } }

        internal static global::System.Drawing.Bitmap HyperCubeTopologyButton1Image { get { return GetBitmap("HyperCubeTopologyButton1Image"); } }
        internal static global::System.Drawing.Bitmap HyperCubeTopologyButton1SelectedImage { get { return GetBitmap("HyperCubeTopologyButton1SelectedImage"); } }
        internal static global::System.Drawing.Bitmap HyperCubeTopologyButton2Image { get { return GetBitmap("HyperCubeTopologyButton2Image"); } }
        internal static global::System.Drawing.Bitmap HyperCubeTopologyButton2SelectedImage { get { return GetBitmap("HyperCubeTopologyButton2SelectedImage"); } }
        internal static global::System.Drawing.Bitmap HyperCubeTopologyButton3Image { get { return GetBitmap("HyperCubeTopologyButton3Image"); } }
        internal static global::System.Drawing.Bitmap HyperCubeTopologyButton3SelectedImage { get { return GetBitmap("HyperCubeTopologyButton3SelectedImage"); } }
        internal static global::System.Drawing.Bitmap HyperCubeTopologyButton4Image { get { return GetBitmap("HyperCubeTopologyButton4Image"); } }
        internal static global::System.Drawing.Bitmap HyperCubeTopologyButton4SelectedImage { get { return GetBitmap("HyperCubeTopologyButton4SelectedImage"); } }
        internal static string HyperCubeTopologyDescription { get { return GetText("HyperCubeTopologyDescription"); } }
        internal static global::System.Drawing.Bitmap HyperCubeTopologyImage { get { return GetBitmap("HyperCubeTopologyImage"); } }
        internal static string HyperCubeTopologyName { get { return GetText("HyperCubeTopologyName"); } }

        internal static string InvalidNumCoresMessage { get { return GetText("InvalidNumCoresMessage"); } }

        internal static global::System.Drawing.Bitmap MeshTopologyButton1Image { get { return GetBitmap("MeshTopologyButton1Image"); } }
        internal static global::System.Drawing.Bitmap MeshTopologyButton1SelectedImage { get { return GetBitmap("MeshTopologyButton1SelectedImage"); } }
        internal static global::System.Drawing.Bitmap MeshTopologyButton2Image { get { return GetBitmap("MeshTopologyButton2Image"); } }
        internal static global::System.Drawing.Bitmap MeshTopologyButton2SelectedImage { get { return GetBitmap("MeshTopologyButton2SelectedImage"); } }
        internal static global::System.Drawing.Bitmap MeshTopologyButton3Image { get { return GetBitmap("MeshTopologyButton3Image"); } }
        internal static global::System.Drawing.Bitmap MeshTopologyButton3SelectedImage { get { return GetBitmap("MeshTopologyButton3SelectedImage"); } }
        internal static global::System.Drawing.Bitmap MeshTopologyButton4Image { get { return GetBitmap("MeshTopologyButton4Image"); } }
        internal static global::System.Drawing.Bitmap MeshTopologyButton4SelectedImage { get { return GetBitmap("MeshTopologyButton4SelectedImage"); } }
        internal static string MeshTopologyDescription { get { return GetText("MeshTopologyDescription"); } }
        internal static global::System.Drawing.Bitmap MeshTopologyImage { get { return GetBitmap("MeshTopologyImage"); } }
        internal static string MeshTopologyName { get { return GetText("MeshTopologyName"); } }

        internal static global::System.Drawing.Bitmap RingTopologyButton1Image { get { return GetBitmap("RingTopologyButton1Image"); } }
        internal static global::System.Drawing.Bitmap RingTopologyButton1SelectedImage { get { return GetBitmap("RingTopologyButton1SelectedImage"); } }
        internal static global::System.Drawing.Bitmap RingTopologyButton2Image { get { return GetBitmap("RingTopologyButton2Image"); } }
        internal static global::System.Drawing.Bitmap RingTopologyButton2SelectedImage { get { return GetBitmap("RingTopologyButton2SelectedImage"); } }
        internal static global::System.Drawing.Bitmap RingTopologyButton3Image { get { return GetBitmap("RingTopologyButton3Image"); } }
        internal static global::System.Drawing.Bitmap RingTopologyButton3SelectedImage { get { return GetBitmap("RingTopologyButton3SelectedImage"); } }
        internal static global::System.Drawing.Bitmap RingTopologyButton4Image { get { return GetBitmap("RingTopologyButton4Image"); } }
        internal static global::System.Drawing.Bitmap RingTopologyButton4SelectedImage { get { return GetBitmap("RingTopologyButton4SelectedImage"); } }
        internal static string RingTopologyDescription { get { return GetText("RingTopologyDescription"); } }
        internal static global::System.Drawing.Bitmap RingTopologyImage { get { return GetBitmap("RingTopologyImage"); } }
        internal static string RingTopologyName { get { return GetText("RingTopologyName"); } }

        internal static global::System.Drawing.Bitmap StarTopologyButton1Image { get { return GetBitmap("StarTopologyButton1Image"); } }
        internal static global::System.Drawing.Bitmap StarTopologyButton1SelectedImage { get { return GetBitmap("StarTopologyButton1SelectedImage"); } }
        internal static global::System.Drawing.Bitmap StarTopologyButton2Image { get { return GetBitmap("StarTopologyButton2Image"); } }
        internal static global::System.Drawing.Bitmap StarTopologyButton2SelectedImage { get { return GetBitmap("StarTopologyButton2SelectedImage"); } }
        internal static global::System.Drawing.Bitmap StarTopologyButton3Image { get { return GetBitmap("StarTopologyButton3Image"); } }
        internal static global::System.Drawing.Bitmap StarTopologyButton3SelectedImage { get { return GetBitmap("StarTopologyButton3SelectedImage"); } }
        internal static global::System.Drawing.Bitmap StarTopologyButton4Image { get { return GetBitmap("StarTopologyButton4Image"); } }
        internal static global::System.Drawing.Bitmap StarTopologyButton4SelectedImage { get { return GetBitmap("StarTopologyButton4SelectedImage"); } }
        internal static string StarTopologyDescription { get { return GetText("StarTopologyDescription"); } }
        internal static global::System.Drawing.Bitmap StarTopologyImage { get { return GetBitmap("StarTopologyImage"); } }
        internal static string StarTopologyName { get { return GetText("StarTopologyName"); } }
    }
}
