// Plain stand-in for Managed DirectX, written from what src/PlotComponents calls.
// Direct3D is a renderer and is not rebuilt here: the device and the resources draw nothing.
// Vertices, vectors and matrices keep and compute their values, because the plot code reads them back.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.DirectX
{
    /// <summary>
    /// A vector of three components.
    /// </summary>
    public struct Vector3
    {
        public float X, Y, Z;

        public static readonly Vector3 Empty = new Vector3();

        public Vector3(float x, float y, float z) { X = x; Y = y; Z = z; }

        public static Vector3 operator -(Vector3 v) { return new Vector3(-v.X, -v.Y, -v.Z); }
    }

    /// <summary>
    /// A vector of four components.
    /// </summary>
    public struct Vector4
    {
        public float X, Y, Z, W;

        public Vector4(float x, float y, float z, float w) { X = x; Y = y; Z = z; W = w; }
    }

    /// <summary>
    /// A 4x4 transform for row vectors (v * M), left-handed as Direct3D uses it.
    /// </summary>
    public struct Matrix
    {
        public float M11, M12, M13, M14, M21, M22, M23, M24, M31, M32, M33, M34, M41, M42, M43, M44;

        private Matrix(params float[] m)
        {
            M11 = m[0]; M12 = m[1]; M13 = m[2]; M14 = m[3]; M21 = m[4]; M22 = m[5]; M23 = m[6]; M24 = m[7];
            M31 = m[8]; M32 = m[9]; M33 = m[10]; M34 = m[11]; M41 = m[12]; M42 = m[13]; M43 = m[14]; M44 = m[15];
        }

        private float[] Values()
        {
            return new[] { M11, M12, M13, M14, M21, M22, M23, M24, M31, M32, M33, M34, M41, M42, M43, M44 };
        }

        public static Matrix operator *(Matrix left, Matrix right)
        {
            float[] a = left.Values(), b = right.Values(), c = new float[16];
            for (int i = 0; i < 4; i++)
                for (int j = 0; j < 4; j++)
                    for (int k = 0; k < 4; k++)
                        c[i * 4 + j] += a[i * 4 + k] * b[k * 4 + j];
            return new Matrix(c);
        }

        public static Matrix Translation(float x, float y, float z)
        {
            return new Matrix(1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1, 0, x, y, z, 1);
        }

        public static Matrix Scaling(float x, float y, float z)
        {
            return new Matrix(x, 0, 0, 0, 0, y, 0, 0, 0, 0, z, 0, 0, 0, 0, 1);
        }

        public static Matrix RotationX(float angle)
        {
            float c = (float)Math.Cos(angle), s = (float)Math.Sin(angle);
            return new Matrix(1, 0, 0, 0, 0, c, s, 0, 0, -s, c, 0, 0, 0, 0, 1);
        }

        public static Matrix RotationZ(float angle)
        {
            float c = (float)Math.Cos(angle), s = (float)Math.Sin(angle);
            return new Matrix(c, s, 0, 0, -s, c, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1);
        }

        /// <summary>
        /// Rotation by an angle about an axis through the origin (the axis need not be of unit length).
        /// </summary>
        public static Matrix RotationAxis(Vector3 axis, float angle)
        {
            Vector3 a = Normalize(axis);
            float c = (float)Math.Cos(angle), s = (float)Math.Sin(angle), t = 1 - c;
            return new Matrix(
                t * a.X * a.X + c, t * a.X * a.Y + s * a.Z, t * a.X * a.Z - s * a.Y, 0,
                t * a.X * a.Y - s * a.Z, t * a.Y * a.Y + c, t * a.Y * a.Z + s * a.X, 0,
                t * a.X * a.Z + s * a.Y, t * a.Y * a.Z - s * a.X, t * a.Z * a.Z + c, 0,
                0, 0, 0, 1);
        }

        public static Matrix LookAtLH(Vector3 eye, Vector3 target, Vector3 up)
        {
            Vector3 z = Normalize(new Vector3(target.X - eye.X, target.Y - eye.Y, target.Z - eye.Z));
            Vector3 x = Normalize(Cross(up, z));
            Vector3 y = Cross(z, x);
            return new Matrix(x.X, y.X, z.X, 0, x.Y, y.Y, z.Y, 0, x.Z, y.Z, z.Z, 0, -Dot(x, eye), -Dot(y, eye), -Dot(z, eye), 1);
        }

        public static Matrix OrthoOffCenterLH(float left, float right, float bottom, float top, float zNear, float zFar)
        {
            return new Matrix(2 / (right - left), 0, 0, 0, 0, 2 / (top - bottom), 0, 0, 0, 0, 1 / (zFar - zNear), 0,
                (left + right) / (left - right), (top + bottom) / (bottom - top), zNear / (zNear - zFar), 1);
        }

        private static float Dot(Vector3 a, Vector3 b) { return a.X * b.X + a.Y * b.Y + a.Z * b.Z; }

        private static Vector3 Cross(Vector3 a, Vector3 b)
        {
            return new Vector3(a.Y * b.Z - a.Z * b.Y, a.Z * b.X - a.X * b.Z, a.X * b.Y - a.Y * b.X);
        }

        private static Vector3 Normalize(Vector3 v)
        {
            float length = (float)Math.Sqrt(Dot(v, v));
            return new Vector3(v.X / length, v.Y / length, v.Z / length);
        }
    }

    /// <summary>
    /// Thrown when the renderer fails; the stand-in never throws it.
    /// </summary>
    public class DirectXException : Exception
    {
    }
}

namespace Microsoft.DirectX.Direct3D
{
    [Flags] public enum Usage { None = 0, WriteOnly = 8, Dynamic = 512 }
    public enum Pool { Default, Managed }
    public enum LockFlags { None }
    [Flags] public enum VertexFormats { None = 0, Position = 2, Transformed = 4, Normal = 16, Diffuse = 64 }
    public enum FillMode { WireFrame = 2, Solid = 3 }
    public enum SwapEffect { Discard = 1 }
    public enum DepthFormat { D16 = 80 }
    public enum DeviceType { Hardware = 1 }
    [Flags] public enum CreateFlags { SoftwareVertexProcessing = 32, HardwareVertexProcessing = 64 }
    public enum LightType { Directional = 3 }
    public enum Cull { None = 1, Clockwise = 2, CounterClockwise = 3 }
    public enum Blend { SourceAlpha = 5, InvSourceAlpha = 6, DestinationAlpha = 7 }
    public enum PrimitiveType { PointList = 1, LineList = 2, TriangleList = 4 }
    [Flags] public enum ClearFlags { Target = 1, ZBuffer = 2 }
    [Flags] public enum SpriteFlags { None = 0, AlphaBlend = 16 }

    /// <summary>
    /// Vertex layouts; each keeps what is set on it.
    /// </summary>
    public class CustomVertex
    {
        public struct PositionColored
        {
            public const VertexFormats Format = VertexFormats.Position | VertexFormats.Diffuse;
            public float X, Y, Z;
            public int Color;

            public PositionColored(float x, float y, float z, int color) { X = x; Y = y; Z = z; Color = color; }

            public Vector3 Position
            {
                get { return new Vector3(X, Y, Z); }
                set { X = value.X; Y = value.Y; Z = value.Z; }
            }
        }

        public struct PositionNormalColored
        {
            public const VertexFormats Format = VertexFormats.Position | VertexFormats.Normal | VertexFormats.Diffuse;
            public float X, Y, Z, Nx, Ny, Nz;
            public int Color;

            public PositionNormalColored(float x, float y, float z, float nx, float ny, float nz, int color)
            {
                X = x; Y = y; Z = z; Nx = nx; Ny = ny; Nz = nz; Color = color;
            }

            public Vector3 Position
            {
                get { return new Vector3(X, Y, Z); }
                set { X = value.X; Y = value.Y; Z = value.Z; }
            }

            public Vector3 Normal
            {
                get { return new Vector3(Nx, Ny, Nz); }
                set { Nx = value.X; Ny = value.Y; Nz = value.Z; }
            }
        }

        public struct PositionNormal
        {
            public const VertexFormats Format = VertexFormats.Position | VertexFormats.Normal;
        }

        public struct TransformedColored
        {
            public const VertexFormats Format = VertexFormats.Transformed | VertexFormats.Diffuse;
            public float X, Y, Z, Rhw;
            public int Color;

            public Vector4 Position
            {
                get { return new Vector4(X, Y, Z, Rhw); }
                set { X = value.X; Y = value.Y; Z = value.Z; Rhw = value.W; }
            }
        }
    }

    public struct Material
    {
        public Color Ambient, Diffuse, Specular;
        public float SpecularSharpness;
    }

    public class PresentParameters
    {
        public bool Windowed, EnableAutoDepthStencil;
        public SwapEffect SwapEffect;
        public DepthFormat AutoDepthStencilFormat;
    }

    public class RenderStates
    {
        public FillMode FillMode = FillMode.Solid;
        public bool ZBufferEnable, NormalizeNormals, SpecularEnable, Lighting, AlphaBlendEnable;
        public Blend SourceBlend, DestinationBlend;
        public float PointSize;
        public Cull CullMode;
    }

    public class Transforms
    {
        public Matrix World, View, Projection;
    }

    public class Light
    {
        public LightType Type;
        public Vector3 Direction;
        public Color Diffuse, Specular;
        public bool Enabled;
    }

    public class Lights
    {
        private readonly System.Collections.Generic.Dictionary<int, Light> lights = new System.Collections.Generic.Dictionary<int, Light>();

        public Light this[int index]
        {
            get
            {
                Light light;
                if (!lights.TryGetValue(index, out light))
                    lights[index] = light = new Light();
                return light;
            }
        }
    }

    /// <summary>
    /// The rendering device: it keeps its states and draws nothing.
    /// </summary>
    public class Device
    {
        public RenderStates RenderState { get; } = new RenderStates();
        public Transforms Transform { get; } = new Transforms();
        public Lights Lights { get; } = new Lights();
        public Material Material { get; set; }
        public VertexFormats VertexFormat { get; set; }

        /// <summary>
        /// The constructor keeps none of its arguments and creates nothing, whereas Managed DirectX
        /// creates a Direct3D device on the adapter for the given window.
        /// </summary>
        public Device(int adapter, DeviceType deviceType, Control renderWindow, CreateFlags behaviorFlags, params PresentParameters[] presentationParameters) { }

        /// <summary>
        /// Clear, BeginScene, EndScene, Present and both draw calls have empty bodies here, so
        /// nothing is ever drawn or shown, while on a real device they fill the back buffer and
        /// present it on the window.
        /// </summary>
        public void Clear(ClearFlags flags, Color color, float zdepth, int stencil) { }
        public void BeginScene() { }
        public void EndScene() { }
        public void Present() { }
        public void SetStreamSource(int streamNumber, VertexBuffer streamData, int offsetInBytes) { }
        public void DrawPrimitives(PrimitiveType primitiveType, int startVertex, int primitiveCount) { }
        public void DrawUserPrimitives(PrimitiveType primitiveType, int primitiveCount, object vertexStreamZeroData) { }
    }

    /// <summary>
    /// A vertex buffer; the data given to it goes nowhere.
    /// </summary>
    public class VertexBuffer : IDisposable
    {
        public bool Disposed { get; private set; }

        public VertexBuffer(Type typeVertexType, int numVerts, Device device, Usage usage, VertexFormats vertexFormat, Pool pool) { }

        /// <summary>
        /// The data passed in is dropped, whereas the Direct3D buffer copies the vertices into its
        /// memory for later DrawPrimitives calls.
        /// </summary>
        public void SetData(object data, int lockAtOffset, LockFlags flags) { }
        public void Dispose() { Disposed = true; }
    }

    public class Texture
    {
        /// <summary>
        /// Returns an empty texture whatever the bitmap, whereas the library loads the image into a
        /// new Direct3D texture.
        /// </summary>
        public static Texture FromBitmap(Device device, Bitmap image, Usage usage, Pool pool) { return new Texture(); }

        public void Dispose() { }
    }

    public class Font
    {
        public Font(Device device, System.Drawing.Font font) { }

        /// <summary>
        /// Draws nothing, whereas the library renders the text at x, y in the given colour.
        /// </summary>
        public void DrawText(Sprite sprite, string text, int x, int y, Color color) { }
        public void Dispose() { }
    }

    public class Sprite : IDisposable
    {
        public Matrix Transform;

        public Sprite(Device device) { }

        public void Begin(SpriteFlags flags) { }
        public void Draw(Texture texture, Rectangle sourceRectangle, Vector3 center, Vector3 position, Color color) { }
        public void End() { }
        public void Dispose() { }
    }

    public class Mesh
    {
        /// <summary>
        /// Builds no geometry from the text, whereas the library extrudes the glyph outlines into a
        /// 3D mesh; DrawSubset then draws nothing either.
        /// </summary>
        public static Mesh TextFromFont(Device device, System.Drawing.Font font, string text, float deviation, float extrusion) { return new Mesh(); }

        public void DrawSubset(int attributeID) { }
        public void Dispose() { }
    }
}
