/*
 * Owns the OpenGL objects that hold uploaded mesh data. VboElement puts a model's index list into
 * an element array buffer, and Vbo puts its positions, optional colors, normals and texture
 * coordinates into array buffers plus one texture; MeshVboElement and MeshVbo map mesh indices to
 * these objects. Each upload checks that the size GL reports matches the bytes sent, unbinds its
 * target afterwards, and needs a current GL context. An ID of 0 means no object, and Dispose
 * deletes only nonzero IDs and then zeroes them, so a second Dispose does nothing.
 */
using MeshMapTool.model;
using OpenTK;
using OpenTK.Graphics.OpenGL;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;

namespace MeshMapTool.util
{
    public class VboElement : IDisposable
    {
        /// <summary>
        /// GL name of the index buffer; 0 before creation and after Dispose.
        /// </summary>
        public int ElementBufferID;
        /// <summary>
        /// Counts indices, not triangles: 300 indices draw 100 triangles.
        /// </summary>
        public int NumElements;

        private void Init()
        {
            ElementBufferID = 0;
            NumElements = 0;
        }

        public void Dispose()
        {
            if (0 < ElementBufferID)
                GL.DeleteBuffer(ElementBufferID);
            Init();
        }

        /// <summary>
        /// Returns false without touching GL when the shape has no index list. For example, 300 int
        /// indices are sent as 300 * 4 = 1200 bytes, and a reported BufferSize other than 1200
        /// raises an ApplicationException before NumElements is set.
        /// </summary>
        public bool CreateVboElement(Shape shape)
        {
            if (null == shape.Indices)
                return false;

            GL.GenBuffers(1, out ElementBufferID);
            OpenTKHelper.CheckError("CreateVboElement - GenBuffers " + ElementBufferID);
            GL.BindBuffer(BufferTarget.ElementArrayBuffer, ElementBufferID);
            OpenTKHelper.CheckError("CreateVboElement - BindBuffer " + ElementBufferID);
            GL.BufferData(BufferTarget.ElementArrayBuffer, (IntPtr)(shape.Indices.Count * sizeof(int)), shape.Indices.ToArray(), BufferUsageHint.StaticDraw);
            OpenTKHelper.CheckError("CreateVboElement - BufferData");

            int indicesSize;
            GL.GetBufferParameter(BufferTarget.ElementArrayBuffer, BufferParameterName.BufferSize, out indicesSize);
            OpenTKHelper.CheckError("CreateVboElement - BufferData");
            if (shape.Indices.Count * sizeof(int) != indicesSize)
                throw new ApplicationException("Element array not uploaded correctly");
            // Unbinding keeps later element-buffer calls from changing this buffer.
            GL.BindBuffer(BufferTarget.ElementArrayBuffer, 0);
            OpenTKHelper.CheckError("CreateVboElement - BindBuffer " + 0);
            NumElements = shape.Indices.Count;
            return true;
        }
    }

    public class MeshVboElement : IDisposable
    {
        /// <summary>
        /// Keyed by mesh index; Add throws on a duplicate key and Get throws when the key is
        /// absent.
        /// </summary>
        protected Dictionary<int, VboElement> mapVboElement = new Dictionary<int, VboElement>();

        public Dictionary<int, VboElement> MapVboElement
        {
            get { return mapVboElement; }
            protected set { }
        }

        public void Dispose()
        {
            foreach (var pair in mapVboElement)
            {
                pair.Value.Dispose();
            }
            mapVboElement.Clear();
        }

        /// <summary>
        /// Only forgets the entries; their GL buffers stay allocated, unlike Dispose, which deletes
        /// them first.
        /// </summary>
        public void Clear()
        {
            mapVboElement.Clear();
        }

        public int Count()
        {
            return mapVboElement.Count;
        }

        public void Add(int meshIndex, VboElement vbo)
        {
            mapVboElement.Add(meshIndex, vbo);
        }

        public VboElement Get(int meshIndex)
        {
            return mapVboElement[meshIndex];
        }
    }

    public class Vbo : IDisposable
    {
        /// <summary>
        /// GL texture name; loadTexture sets it even when no image is uploaded, so Dispose still
        /// deletes it.
        /// </summary>
        public int ModelTextureID;
        public int VertexBufferID;
        public int ColorBufferID;
        public int TexCoordBufferID;
        public int NormalBufferID;

        /// <summary>
        /// Collects only nonzero names, so DeleteBuffers is given just the buffers that were
        /// actually created.
        /// </summary>
        protected int[] GetBuffers()
        {
            var buffers = new List<int>();
            if(0 < VertexBufferID) buffers.Add(VertexBufferID);
            if(0 < ColorBufferID) buffers.Add(ColorBufferID);
            if(0 < TexCoordBufferID) buffers.Add(TexCoordBufferID);
            if(0 < NormalBufferID) buffers.Add(NormalBufferID);
            return buffers.ToArray();
        }

        private void Init()
        {
            ModelTextureID = 0;
            VertexBufferID = 0;
            ColorBufferID = 0;
            TexCoordBufferID = 0;
            NormalBufferID = 0;
        }

        public void Dispose()
        {
            if (0 < ModelTextureID)
                GL.DeleteTexture(ModelTextureID);
            var buffers = GetBuffers();
            if (0 < buffers.Length)
                GL.DeleteBuffers(buffers.Length, buffers);
            Init();
        }

        /// <summary>
        /// Requires both Vertices and Indices, although only vertex attributes are uploaded here;
        /// indices are uploaded by VboElement. A buffer is created for each non-null optional list,
        /// so an empty but non-null list still gets a zero-size buffer. Sizes follow the element
        /// types: 4 bytes per color int, 12 bytes per normal and 8 bytes per texture coordinate.
        /// </summary>
        public bool CreateVBO(Shape shape)
        {
            if (null == shape.Vertices)
                return false;
            if (null == shape.Indices)
                return false;

            if (null != shape.Colors)
            {
                GL.GenBuffers(1, out ColorBufferID);
                GL.BindBuffer(BufferTarget.ArrayBuffer, ColorBufferID);
                GL.BufferData(BufferTarget.ArrayBuffer, (IntPtr)(shape.Colors.Count * sizeof(int)), shape.Colors.ToArray(), BufferUsageHint.StaticDraw);
                int colorsSize;
                GL.GetBufferParameter(BufferTarget.ArrayBuffer, BufferParameterName.BufferSize, out colorsSize);
                if (shape.Colors.Count * sizeof(int) != colorsSize)
                    throw new ApplicationException("Vertex array not uploaded correctly");
                GL.BindBuffer(BufferTarget.ArrayBuffer, 0);
            }

            if (null != shape.Normals)
            {
                GL.GenBuffers(1, out NormalBufferID);
                GL.BindBuffer(BufferTarget.ArrayBuffer, NormalBufferID);
                GL.BufferData(BufferTarget.ArrayBuffer, (IntPtr)(shape.Normals.Count * Vector3.SizeInBytes), shape.Normals.ToArray(), BufferUsageHint.StaticDraw);
                int normalSize;
                GL.GetBufferParameter(BufferTarget.ArrayBuffer, BufferParameterName.BufferSize, out normalSize);
                if (shape.Normals.Count * Vector3.SizeInBytes != normalSize)
                    throw new ApplicationException("Normal array not uploaded correctly");
                GL.BindBuffer(BufferTarget.ArrayBuffer, 0);
            }

            if (null != shape.Texcoords)
            {
                GL.GenBuffers(1, out TexCoordBufferID);
                OpenTKHelper.CheckError("TexCoord Array Buffer - GenBuffers " + TexCoordBufferID);
                GL.BindBuffer(BufferTarget.ArrayBuffer, TexCoordBufferID);
                OpenTKHelper.CheckError("TexCoord Array Buffer - BindBuffer");
                GL.BufferData(BufferTarget.ArrayBuffer, (IntPtr)(shape.Texcoords.Count * Vector2.SizeInBytes), shape.Texcoords.ToArray(), BufferUsageHint.StaticDraw);
                OpenTKHelper.CheckError("TexCoord Array Buffer - BufferData");
                int texCoordsSize;
                GL.GetBufferParameter(BufferTarget.ArrayBuffer, BufferParameterName.BufferSize, out texCoordsSize);
                OpenTKHelper.CheckError("TexCoord Array Buffer - GetBufferParameter");
                if (shape.Texcoords.Count * Vector2.SizeInBytes != texCoordsSize)
                    throw new ApplicationException("TexCoord array not uploaded correctly");
                GL.BindBuffer(BufferTarget.ArrayBuffer, 0);
                OpenTKHelper.CheckError("TexCoord Array Buffer - BindBuffer " + 0);
            }

            // Positions are uploaded last and with DynamicDraw, unlike the StaticDraw attribute
            // buffers; 100 vertices occupy 100 * 12 = 1200 bytes.
            GL.GenBuffers(1, out VertexBufferID);
            GL.BindBuffer(BufferTarget.ArrayBuffer, VertexBufferID);
            GL.BufferData(BufferTarget.ArrayBuffer, (IntPtr)(shape.Vertices.Count * Vector3.SizeInBytes), shape.Vertices.ToArray(), BufferUsageHint.DynamicDraw);
            int vertexSize;
            GL.GetBufferParameter(BufferTarget.ArrayBuffer, BufferParameterName.BufferSize, out vertexSize);
            if (shape.Vertices.Count * Vector3.SizeInBytes != vertexSize)
                throw new ApplicationException("Vertex array not uploaded correctly");
            GL.BindBuffer(BufferTarget.ArrayBuffer, 0);

            return true;
        }

        /// <summary>
        /// Replaces any previous texture with a freshly generated name before checking the path, so
        /// an empty TexturePath leaves an allocated texture that holds no image and was never
        /// bound.
        /// </summary>
        public void loadTexture(StructureModel structureModel)
        {
            if (0 < ModelTextureID)
                GL.DeleteTexture(ModelTextureID);
            OpenTKHelper.CheckError("loadTexture - DeleteTexture");
            ModelTextureID = GL.GenTexture();
            OpenTKHelper.CheckError("loadTexture - GenTexture");

            var texturePath = structureModel.TexturePath;
            if (string.IsNullOrEmpty(texturePath))
                return;
            using (var bitmap = new Bitmap(texturePath))
            {
                GL.BindTexture(TextureTarget.Texture2D, ModelTextureID);
                OpenTKHelper.CheckError("loadTexture - BindTexture " + ModelTextureID);

                // Nearest filtering needs no mipmaps, so the single level-0 image uploaded below
                // makes the texture complete.
                GL.TexParameter(TextureTarget.Texture2D, TextureParameterName.TextureMinFilter, (int)TextureMinFilter.Nearest);
                GL.TexParameter(TextureTarget.Texture2D, TextureParameterName.TextureMagFilter, (int)TextureMagFilter.Nearest);
                OpenTKHelper.CheckError("loadTexture - TexParameter");

                // Locking as 32-bit ARGB lays each pixel out in memory as B, G, R, A bytes on
                // little-endian machines, which is why the upload below declares Bgra.
                var bitmapData = bitmap.LockBits(new Rectangle(0, 0, bitmap.Width, bitmap.Height),
                    ImageLockMode.ReadOnly, System.Drawing.Imaging.PixelFormat.Format32bppArgb);

                try
                {
                    GL.TexImage2D(TextureTarget.Texture2D, 0, PixelInternalFormat.Rgba, bitmapData.Width,
                        bitmapData.Height, 0, OpenTK.Graphics.OpenGL.PixelFormat.Bgra, PixelType.UnsignedByte, bitmapData.Scan0);
                    OpenTKHelper.CheckError("loadTexture - TexImage2D");
                }
                finally
                {
                    bitmap.UnlockBits(bitmapData);
                }
            }
            // This unbinding only follows a real upload, because the early return above skips it.
            GL.BindTexture(TextureTarget.Texture2D, 0);
            OpenTKHelper.CheckError("loadTexture - BindTexture " + 0);
        }
    }

    public class MeshVbo : IDisposable
    {
        /// <summary>
        /// Mesh-index keyed like MeshVboElement, with the same rule: Clear drops entries without
        /// deleting GL objects, while Dispose deletes them and then empties the map.
        /// </summary>
        protected Dictionary<int, Vbo> mapVbo = new Dictionary<int, Vbo>();

        public Dictionary<int, Vbo> MapVbo
        {
            get { return mapVbo; }
            protected set { }
        }

        public void Dispose()
        {
            foreach (var pair in mapVbo)
            {
                pair.Value.Dispose();
            }
            mapVbo.Clear();
        }

        public void Clear()
        {
            mapVbo.Clear();
        }

        public int Count()
        {
            return mapVbo.Count;
        }

        public void Add(int meshIndex, Vbo vbo)
        {
            mapVbo.Add(meshIndex, vbo);
        }

        public Vbo Get(int meshIndex)
        {
            return mapVbo[meshIndex];
        }
    }
}
