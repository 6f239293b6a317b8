using System.Globalization;
using System.Resources;

namespace ParaLab.Properties
{
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    internal class Resources
    {
        
        private static System.Resources.ResourceManager resourceMan;
        
        private static System.Globalization.CultureInfo resourceCulture;
        
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources()
        {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    System.Resources.ResourceManager temp = new System.Resources.ResourceManager("ParaLab.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }
        
        internal static string CurrentPrecision
        {
            get
            {
                return ResourceManager.GetString("CurrentPrecision", resourceCulture);
            }
        }
        
        internal static string DarkColorName
        {
            get
            {
                return ResourceManager.GetString("DarkColorName", resourceCulture);
            }
        }

        internal static string IterationPicturesComment
        {
            get
            {
                return ResourceManager.GetString("IterationPicturesComment", resourceCulture);
            }
        }

        internal static string IterationPicturesNumber
        {
            get
            {
                return ResourceManager.GetString("IterationPicturesNumber", resourceCulture);
            }
        }

        internal static string LightColorName
        {
            get
            {
                return ResourceManager.GetString("LightColorName", resourceCulture);
            }
        }
        
        internal static string MethodName
        {
            get
            {
                return ResourceManager.GetString("MethodName", resourceCulture);
            }
        }
    }
}
