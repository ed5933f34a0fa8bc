// Stand-in for Managed DirectX 1.1 (namespace Microsoft.DirectX): only the members that EvnoDor and
// M-Wall call. It renders nothing; it lets the project's code build and run where DirectX is absent.
using System;
using System.IO;

namespace Microsoft.DirectX
{
    public class DirectXException : Exception
    {
    }

    /// <summary>Vertex and image data, held in memory.</summary>
    public class GraphicsStream : MemoryStream
    {
        public void Write(Direct3D.CustomVertex.TransformedColored[] vertices)
        {
        }
    }

    public struct Vector2
    {
        public float X;
        public float Y;

        public Vector2(float x, float y)
        {
            X = x;
            Y = y;
        }
    }

    public struct Vector4
    {
        public float X;
        public float Y;
        public float Z;
        public float W;

        public Vector4(float x, float y, float z, float w)
        {
            X = x;
            Y = y;
            Z = z;
            W = w;
        }
    }

    public struct Matrix
    {
        public static Matrix Transformation2D(Vector2 scalingCenter, float scalingRotation, Vector2 scaling,
            Vector2 rotationCenter, float rotation, Vector2 translation)
        {
            return new Matrix();
        }
    }
}
