/*
 * Keeps one shared wrapper around a drawing engine in a static field. Instance creates an
 * on-screen engine only when none is held, while DXFInstance always replaces the held wrapper with
 * one that builds a DXF engine from the given path. InstanceNull disposes the held wrapper and
 * clears the field, so the next Instance call starts a fresh on-screen engine.
 */
using System;

namespace MasonryWall.Results
{
    class MWallGraphics : IDisposable
    {
        private bool bDisposed = false;
        private static MWallGraphics _MWallGraphics;

        public EvnoDor.AllBase m_MWallGraphics;
        public string m_dxf;

        private MWallGraphics()
        {
            m_MWallGraphics = new EvnoDor.DirectXGraphics();
        }

        private MWallGraphics(string dxf)
        {
            m_dxf = dxf;
            m_MWallGraphics = new EvnoDor.DXF(dxf);
        }

        /// <summary>
        /// Replaces any wrapper already held without disposing it.
        /// </summary>
        public static MWallGraphics DXFInstance(string dxfFile)
        {
            _MWallGraphics = new MWallGraphics(dxfFile);
            return _MWallGraphics;
        }

        public static MWallGraphics Instance
        {
            get
            {
                // Creates the on-screen engine only when nothing is held, so after DXFInstance
                // this returns the file writer.
                if (_MWallGraphics == null)
                {
                    _MWallGraphics = new MWallGraphics();
                }
                return _MWallGraphics;
            }
        }

        /// <summary>
        /// Does nothing when no wrapper is held.
        /// </summary>
        public static void InstanceNull()
        {
            if (_MWallGraphics != null)
            {
                _MWallGraphics.Dispose();
                _MWallGraphics = null;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Disposing only clears the shared static field, whichever wrapper is disposed, and
        /// bDisposed makes repeat calls do nothing.
        /// </summary>
        protected void Dispose(bool isdisposing)
        {
            if (!bDisposed)
            {
                if (isdisposing)
                {
                    if (_MWallGraphics != null)
                        _MWallGraphics = null;

                    if (_MWallGraphics != null)
                        _MWallGraphics = null;
                }
                bDisposed = true;
            }
        }
    }
}
