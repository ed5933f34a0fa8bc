// Stand-in for Managed DirectX 1.1 (namespace Microsoft.DirectX.Direct3D, with its D3DX part): only
// the members that EvnoDor and M-Wall call. The device draws nothing; a surface keeps its size so
// that SurfaceLoader can hand back a blank PNG image of it.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace Microsoft.DirectX.Direct3D
{
    public enum DeviceType { Hardware = 1, Reference = 2, NullReference = 4 }
    [Flags] public enum CreateFlags { FpuPreserve = 2, SoftwareVertexProcessing = 32 }
    public enum SwapEffect { Discard = 1 }
    public enum DepthFormat { D16 = 80 }
    public enum PresentInterval { Immediate = -2147483648 }
    public enum Format { Unknown = 0, A8R8G8B8 = 21 }
    public enum Usage { None = 0 }
    public enum Pool { Default = 0, Managed = 1, Scratch = 3 }
    [Flags] public enum ClearFlags { Target = 1, ZBuffer = 2 }
    public enum RenderStates { AlphaBlendEnable = 27 }
    public enum BlendOperation { Add = 1 }
    public enum Blend { SourceAlpha = 5, InvSourceAlpha = 6 }
    public enum Cull { None = 1 }
    public enum LockFlags { None = 0 }
    public enum PrimitiveType { LineList = 2, TriangleList = 4 }
    public enum BackBufferType { Mono = 0 }
    [Flags] public enum SpriteFlags { AlphaBlend = 16 }
    public enum FontWeight { Regular = 400, Heavy = 900 }
    public enum ImageFileFormat { Png = 3 }
    [Flags] public enum DrawTextFormat { Left = 0, Center = 1, Right = 2, Bottom = 8 }
    public enum CharacterSet { }
    public enum Precision { }
    public enum PitchAndFamily { }
    public enum FontQuality { }
    public enum VertexFormats { Transformed = 4, Diffuse = 64 }

    public class PresentParameters
    {
        public bool Windowed;
        public SwapEffect SwapEffect;
        public bool EnableAutoDepthStencil;
        public DepthFormat AutoDepthStencilFormat;
        public PresentInterval PresentationInterval;
        public int BackBufferCount;
        public Format BackBufferFormat;
    }

    public class RenderStateManager
    {
        public BlendOperation BlendOperation;
        public Blend SourceBlend;
        public Blend DestinationBlend;
        public Cull CullMode;
    }

    /// <summary>A device over a window; it keeps the window's size for its back buffer.</summary>
    public class Device : IDisposable
    {
        private readonly Size size;
        private readonly RenderStateManager renderState = new RenderStateManager();

        public Device(int adapter, DeviceType deviceType, IntPtr renderWindowHandle, CreateFlags behaviorFlags,
            PresentParameters[] presentationParameters)
            : this(adapter, deviceType, Control.FromHandle(renderWindowHandle), behaviorFlags, presentationParameters)
        {
        }

        public Device(int adapter, DeviceType deviceType, Control renderWindow, CreateFlags behaviorFlags,
            PresentParameters[] presentationParameters)
        {
            // The size is read once here, so Reset and a later window resize leave it unchanged,
            // unlike the real device, whose back buffer follows the presentation parameters. A
            // handle that belongs to no Windows Forms control gives a 1 by 1 size.
            size = renderWindow == null ? new Size(1, 1) : renderWindow.ClientSize;
        }

        public RenderStateManager RenderState { get { return renderState; } }
        public VertexFormats VertexFormat { get; set; }

        public void Reset(PresentParameters[] presentationParameters) { }
        public void Clear(ClearFlags flags, Color color, float zdepth, int stencil) { }
        public void SetRenderState(RenderStates state, bool value) { }
        public void BeginScene() { }
        public void EndScene() { }
        public void Present() { }
        public void SetStreamSource(int streamNumber, VertexBuffer streamData, int offsetInBytes) { }
        public void DrawPrimitives(PrimitiveType primitiveType, int startVertex, int primitiveCount) { }
        public void DrawUserPrimitives(PrimitiveType primitiveType, int primitiveCount, object vertexStreamZeroData) { }

        public Surface CreateOffscreenPlainSurface(int width, int height, Format format, Pool pool)
        {
            return new Surface(width, height);
        }

        public Surface GetBackBuffer(int swapChain, int backBuffer, BackBufferType backBufferType)
        {
            return new Surface(size.Width, size.Height);
        }

        public void Dispose() { }
    }

    public class Surface : IDisposable
    {
        internal readonly int Width;
        internal readonly int Height;

        internal Surface(int width, int height)
        {
            // Sizes below 1 are raised to 1 because the Bitmap built from them in SurfaceLoader
            // rejects a zero width or height.
            Width = Math.Max(width, 1);
            Height = Math.Max(height, 1);
        }

        public void Dispose() { }
    }

    public static class SurfaceLoader
    {
        /// <summary>Encodes a blank (white) image of the surface's size.</summary>
        public static GraphicsStream SaveToStream(ImageFileFormat format, Surface sourceSurface)
        {
            using (Bitmap bitmap = new Bitmap(sourceSurface.Width, sourceSurface.Height))
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                graphics.Clear(Color.White);
                GraphicsStream stream = new GraphicsStream();
                bitmap.Save(stream, ImageFormat.Png);
                stream.Position = 0;
                return stream;
            }
        }
    }

    public class VertexBuffer : IDisposable
    {
        public VertexBuffer(Type typeVertexType, int numVerts, Device device, Usage usage, VertexFormats vertexFormat, Pool pool) { }

        /// <summary>
        /// Each lock returns a new empty stream, so vertices written to it never reach any buffer.
        /// The real Lock gives access to the vertex buffer's memory.
        /// </summary>
        public GraphicsStream Lock(int offsetToLock, int sizeToLock, LockFlags flags)
        {
            return new GraphicsStream();
        }

        public void Unlock() { }
        public void Dispose() { }
    }

    public class CustomVertex
    {
        public struct TransformedColored
        {
            public const VertexFormats Format = VertexFormats.Transformed | VertexFormats.Diffuse;
            public float X;
            public float Y;
            public float Z;
            public float Rhw;
            public int Color;

            public Vector4 Position
            {
                get { return new Vector4(X, Y, Z, Rhw); }
                set { X = value.X; Y = value.Y; Z = value.Z; Rhw = value.W; }
            }
        }
    }

    public class Sprite : IDisposable
    {
        public Sprite(Device device) { }
        public Matrix Transform { get; set; }
        public void Begin(SpriteFlags flags) { }
        public void End() { }
        public void Dispose() { }
    }

    public struct FontDescription
    {
        public CharacterSet CharSet;
        public string FaceName;
        public int Height;
        public bool IsItalic;
        public int MipLevels;
        public Precision OutputPrecision;
        public PitchAndFamily PitchAndFamily;
        public FontQuality Quality;
        public FontWeight Weight;
        public int Width;
    }

    public class Font : IDisposable
    {
        public Font(Device device, FontDescription description) { }
        public void OnLostDevice() { }
        public void OnResetDevice() { }
        /// <summary>
        /// This stub always returns 0, whereas the D3DX font returns the height of the text it
        /// drew.
        /// </summary>
        public int DrawText(Sprite sprite, string text, Point pos, Color color) { return 0; }
        public void Dispose() { }
    }

    public class Line : IDisposable
    {
        public Line(Device device) { }
        public float Width { get; set; }
        public void Begin() { }
        public void Draw(Vector2[] vertexList, Color color) { }
        public void End() { }
        public void Dispose() { }
    }
}
