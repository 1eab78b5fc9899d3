/*
 * Describes one vertex buffer object: a draw mode, a native vertex array, native index lists,
 * per-attribute use flags and buffer IDs. Disposal frees the vertex array and the index lists
 * through the Delete methods, and ownership flags decide whether the vertex memory is freed.
 */
using Jalrono;
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Jalrono.Net
{
	public partial class StdVboMoniker : IDisposable
	{
		public EGlDrawMode.ID eMode;
		public int iCount;
		public unsafe SStdVertex* pxData;
		public unsafe uint** ppuIndexLists;
		public unsafe uint* puIndexListLengths;
		public uint uIndexListCount;
		public bool bUseVertex;
		public bool bUseTexture;
		public bool bUseNormal;
		public bool bUseColor;
		public bool bUseFogZ;
		public bool bUseEdge;
		public bool bUsePartId;
		public uint uVertexBufferID;
		public uint uIndexBufferID;
		/// <summary>
		/// DeleteObjectElementArray frees pxData only while this is true; the constructor clears
		/// it, so a new instance frees no vertex memory unless the flag is set later.
		/// </summary>
		protected bool bDataOwner;
		protected bool bIndexListOwner;

		public unsafe StdVboMoniker()
		{
			this.pxData = null;
			this.bDataOwner = false;
			this.bIndexListOwner = false;
			this.eMode = EGlDrawMode.ID.POINTS;
			this.iCount = 0;
			this.ppuIndexLists = null;
			this.puIndexListLengths = null;
			this.uIndexListCount = 0u;
			this.bUseVertex = false;
			this.bUseTexture = false;
			this.bUseNormal = false;
			this.bUseColor = false;
			this.bUseFogZ = false;
			this.bUseEdge = false;
			this.bUsePartId = false;
			this.uVertexBufferID = 0u;
			this.uIndexBufferID = 0u;
		}

		private void DestroyData()
		{
			this.DeleteObjectElementArray();
			this.DeleteIndexListArrays();
		}

		private void FinalizeData()
		{
			this.DeleteObjectElementArray();
			this.DeleteIndexListArrays();
		}

		public unsafe void DeleteObjectElementArray()
		{
			if (this.bDataOwner)
			{
				SStdVertex* ptr = this.pxData;
				if (ptr != null)
				{
					NativeMemory.delete((void*)ptr);
					// Clearing the pointer and ownership makes a second call a no-op, so disposing
					// twice cannot free the block twice.
					this.pxData = null;
					this.bDataOwner = false;
				}
			}
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool bIsDisposing)
		{
			// Both branches run the same two deletions.
			if (bIsDisposing)
			{
				this.DeleteObjectElementArray();
				this.DeleteIndexListArrays();
				return;
			}
			this.DeleteObjectElementArray();
			this.DeleteIndexListArrays();
		}

		public void Dispose()
		{
			this.Dispose(true);
			// After explicit disposal the garbage collector skips this object's finalizer.
			GC.SuppressFinalize(this);
		}
	}
}
