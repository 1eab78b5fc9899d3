/*
 * Keeps a StdVboMoniker's vertices and index lists in native memory. SetVertexList clears the old
 * data, copies the vertices into a new buffer, then copies each index list and its length.
 * Ownership flags record that this object allocated the memory; DeleteIndexListArrays frees the
 * index lists only when it owns them, then clears pointers and count.
 */
using Jalrono;

namespace Jalrono.Net
{
	public partial class StdVboMoniker
	{
		public unsafe void DeleteIndexListArrays()
		{
			if (this.bIndexListOwner && this.ppuIndexLists != null)
			{
				// Each inner list is freed before the arrays that point to them.
				for (uint i = 0; i < this.uIndexListCount; i++) NativeMemory.delete(this.ppuIndexLists[i]);
				NativeMemory.delete(this.ppuIndexLists);
				NativeMemory.delete(this.puIndexListLengths);
				this.ppuIndexLists = null;
				this.puIndexListLengths = null;
				this.uIndexListCount = 0u;
				this.bIndexListOwner = false;
			}
		}

		public void DeleteVertexList()
		{
			this.DeleteObjectElementArray();
			this.DeleteIndexListArrays();
		}

		/// <summary>
		/// Copies the vertices and index lists into memory owned by this object.
		/// </summary>
		public unsafe void SetVertexList(EGlDrawMode.ID eMode, SStdVertex[] axVertex, uint[][] aauIndexList, bool bUsePartId)
		{
			this.DeleteVertexList();
			this.eMode = eMode;
			this.iCount = axVertex.Length;
			// One extra byte is requested, so an empty vertex array still gets a nonzero
			// allocation.
			this.pxData = (SStdVertex*)NativeMemory.@new(sizeof(SStdVertex) * (long)axVertex.Length + 1);
			for (int i = 0; i < axVertex.Length; i++) this.pxData[i] = axVertex[i];
			this.bDataOwner = true;
			this.bUseVertex = this.bUseColor = true;
			this.bUsePartId = bUsePartId;
			// Without index lists, only the vertex buffer is set up.
			if (aauIndexList == null) return;
			this.uIndexListCount = (uint)aauIndexList.Length;
			this.ppuIndexLists = (uint**)NativeMemory.@new(sizeof(uint*) * (long)aauIndexList.Length + 1);
			this.puIndexListLengths = (uint*)NativeMemory.@new(sizeof(uint) * (long)aauIndexList.Length + 1);
			for (int i = 0; i < aauIndexList.Length; i++)
			{
				this.puIndexListLengths[i] = (uint)aauIndexList[i].Length;
				// Each list is copied value by value, so the caller's arrays are not kept.
				this.ppuIndexLists[i] = (uint*)NativeMemory.@new(sizeof(uint) * (long)aauIndexList[i].Length + 1);
				for (int j = 0; j < aauIndexList[i].Length; j++) this.ppuIndexLists[i][j] = aauIndexList[i][j];
			}
			this.bIndexListOwner = true;
		}
	}
}
