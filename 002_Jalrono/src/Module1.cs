/*
 * Helpers that work on native objects through raw byte offsets. They cover a growable memory block
 * that rounds sizes up to whole blocks, a string that keeps up to 15 bytes inline and moves to the
 * heap at capacity 16 or more, an incident report that creates its list on demand, a subtractive
 * random generator over a table of 55 ints, and a 32-round XTEA-style cipher on two 32-bit words.
 * Managed text enters through CopyToNative. Block resizing runs from SetCount or Reserve through
 * RoundUp into Allocate, and the incident list uses the same path for its storage.
 */
using Jalrono;
using Dorbemex;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal partial class Module1
{
	/// <summary>
	/// Converts the managed string to a temporary ANSI buffer in unmanaged memory and assigns it to
	/// the native string. The buffer is freed only after the assign, because the assign reads from
	/// it.
	/// </summary>
	internal static unsafe void CopyToNative(string sInput, CRxString* sOutput)
	{
		sbyte* text;
		IntPtr handle;
		IntPtr buffer = Marshal.StringToHGlobalAnsi(sInput);
		text = (sbyte*)buffer.ToPointer();
		CRxStringAssign(sOutput, text);
		handle = new IntPtr(text);
		Marshal.FreeHGlobal(handle);
	}

	internal static unsafe void CopyToNative(string sInput, std.StdString* sOutput)
	{
		sbyte* text;
		IntPtr handle;
		IntPtr buffer = Marshal.StringToHGlobalAnsi(sInput);
		text = (sbyte*)buffer.ToPointer();
		StdStringAssign(sOutput, text);
		handle = new IntPtr(text);
		Marshal.FreeHGlobal(handle);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool MemBaseExtend(CRxMemBase* self, uint ano)
	{
		// The count at offset 12 grows by ano, so the resize goes through SetCount's rounding and
		// allocation rules.
		return MemBaseSetCount(self, *(uint*)((nint)self + 12) + ano);
	}

	internal static unsafe void IncidentReportingDestroy(CRxIncidentReporting* self)
	{
		// An incident reporting object is handled here as an incident report, so destroying it is
		// delegated directly.
		IncidentReportDestroy((CRxIncidentReport*)self);
	}

	internal static unsafe uint EncodeNextRandom(CEncode* self)
	{
		// The time buffer lives inside the encoder at offset 576, and the generator sits at offset
		// 16.
		__timeb64* timeBuffer = (__timeb64*)((nint)self + 576);
		_ftime64(timeBuffer);
		// Only the low 32 bits of the seconds field are kept; XOR with the generator output makes
		// results differ across seconds even for the same generator state.
		uint seconds = (uint)(*(long*)timeBuffer);
		return RandomNext((CRxRandom*)((nint)self + 16)) ^ seconds;
	}

	/// <summary>
	/// Layout used by every string helper here: offset 0 holds either the inline bytes or a heap
	/// pointer, 16 holds the length, and 20 holds the capacity. A capacity of 15 means the empty
	/// inline state.
	/// </summary>
	internal static unsafe std.StdString* StdStringConstruct(std.StdString* self)
	{
		*(int*)((nint)self + 20) = 15;
		*(int*)((nint)self + 16) = 0;
		*(sbyte*)self = 0;
		return self;
	}

	internal static unsafe std.StdString* StdStringConstruct(std.StdString* self, sbyte* _Ptr)
	{
		*(int*)((nint)self + 20) = 15;
		*(int*)((nint)self + 16) = 0;
		*(sbyte*)self = 0;
		// Scans to the terminating zero to find the length. An empty input skips the loop and
		// yields length 0.
		sbyte* end = _Ptr;
		if (*_Ptr != 0)
		{
			do
			{
				end = end + 1;
			} while (*end != 0);
		}
		int length = (int)((nint)end - (nint)_Ptr);
		StdStringAssign(self, _Ptr, (uint)length);
		return self;
	}

	internal static unsafe void StdStringTidy(std.StdString* self)
	{
		// Heap storage is freed only when capacity is 16 or more. Below that the bytes are inline
		// and there is nothing to free.
		if (16u <= *(uint*)((nint)self + 20))
		{
			delete(*(void**)self);
		}
		*(int*)((nint)self + 20) = 15;
		*(int*)((nint)self + 16) = 0;
		*(sbyte*)self = 0;
	}

	internal static unsafe std.StdString* StdStringAssign(std.StdString* self, sbyte* _Ptr)
	{
		sbyte* end = _Ptr;
		if (*_Ptr != 0)
		{
			do
			{
				end = end + 1;
			} while (*end != 0);
		}
		int length = (int)((nint)end - (nint)_Ptr);
		return StdStringAssign(self, _Ptr, (uint)length);
	}

	internal static unsafe std.StdString* StdStringMoveAssign(std.StdString* self, std.StdString* _Right)
	{
		// Self-move is a no-op. Without this check, self would be emptied and then copied from
		// itself.
		if ((nint)self != (nint)_Right)
		{
			if (16u <= *(uint*)((nint)self + 20))
			{
				delete(*(void**)self);
			}
			*(int*)((nint)self + 20) = 15;
			*(int*)((nint)self + 16) = 0;
			*(sbyte*)self = 0;
			// Inline contents are copied byte for byte, including the terminator (length + 1).
			// Heap contents are taken by moving the pointer, and the source's pointer is cleared
			// so it is not freed twice.
			if (*(uint*)((nint)_Right + 20) < 16u)
			{
				memmove((void*)self, (void*)_Right, (uint)(*(int*)((nint)_Right + 16) + 1));
			}
			else
			{
				*(void**)self = *(void**)_Right;
				*(void**)_Right = null;
			}
			*(int*)((nint)self + 16) = *(int*)((nint)_Right + 16);
			*(int*)((nint)self + 20) = *(int*)((nint)_Right + 20);
			*(int*)((nint)_Right + 20) = 15;
			*(int*)((nint)_Right + 16) = 0;
			*(sbyte*)_Right = 0;
		}
		return self;
	}

	[SpecialName]
	internal static unsafe std.StdAllocator* StdAllocatorAssign(std.StdAllocator* self, std.StdAllocator* other)
	{
		// Assigning an allocator changes nothing and returns the target.
		return self;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool StdStringInside(std.StdString* self, sbyte* _Ptr)
	{
		// Reports whether _Ptr points into the string's current contents, in the range [data, data
		// + length). A null pointer, or one pointing at the terminator, gives false.
		if (_Ptr != null)
		{
			sbyte* data, begin;
			uint capacity = *(uint*)((nint)self + 20);
			if (16u <= capacity)
			{
				begin = *(sbyte**)self;
			}
			else
			{
				begin = (sbyte*)self;
			}
			if ((nuint)_Ptr >= (nuint)begin)
			{
				if (16u <= capacity)
				{
					data = *(sbyte**)self;
				}
				else
				{
					data = (sbyte*)self;
				}
				if ((nuint)((nint)data + *(int*)((nint)self + 16)) > (nuint)_Ptr)
				{
					return true;
				}
			}
		}
		return false;
	}

	internal static unsafe sbyte* CharArrayAt(CharArray* self, uint pos)
	{
		sbyte* result;
		// Count is at offset 12 and data at offset 24. An out-of-range pos returns the first
		// element instead of failing.
		if (pos < *(uint*)((nint)self + 12))
		{
			result = *(sbyte**)((nint)self + 24) + pos;
		}
		else
		{
			result = *(sbyte**)((nint)self + 24);
		}
		return result;
	}

	internal static unsafe sbyte* CharArrayData(CharArray* self)
	{
		return *(sbyte**)((nint)self + 24);
	}

	internal static unsafe void RxTeaXEncrypt(uint* Data, uint* Key)
	{
		// Encrypts one 8-byte block in place. Round keys are chosen from the four key words by sum
		// & 3 and by (sum >> 11) & 3.
		uint sum = 0u;
		uint v0 = Data[0];
		uint v1 = Data[1];
		short rounds = 32;
		do
		{
			rounds = (short)(rounds - 1);
			Data[0] = ((v1 >> 5 ^ v1 << 4) + v1 ^ Key[sum & 3u] + sum) + v0;
			sum = sum - 1640531527u;
			v0 = Data[0];
			v1 = ((v0 >> 5 ^ v0 << 4) + v0 ^ Key[sum >> 11 & 3u] + sum) + v1;
			Data[1] = v1;
		} while (rounds > 0);
	}

	internal static unsafe void RxTeaXDecrypt(uint* Data, uint* Key)
	{
		// Starts from the sum that encryption reaches after 32 subtractions, modulo 2^32. It then
		// undoes the rounds in reverse, adding the step back each round.
		uint sum = 3337565984u;
		short rounds = 32;
		uint v1 = Data[1];
		do
		{
			rounds = (short)(rounds - 1);
			uint v0 = Data[0];
			v1 = v1 - ((v0 >> 5 ^ v0 << 4) + v0 ^ Key[sum >> 11 & 3u] + sum);
			Data[1] = v1;
			sum = sum + 1640531527u;
			Data[0] = v0 - ((v1 >> 5 ^ v1 << 4) + v1 ^ Key[sum & 3u] + sum);
		} while (rounds > 0);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool MemBaseAllocate(CRxMemBase* self, uint uElNo)
	{
		// Counts every call, including those that fail.
		allocationCounter = allocationCounter + 1u;
		void* memory;
		sbyte* resized;
		uint bytes, elements;
		// A request for zero elements still allocates one element, so the data pointer is non-null
		// on success.
		if (uElNo == 0u)
		{
			elements = 1u;
		}
		else
		{
			elements = uElNo;
		}
		bytes = *(uint*)((nint)self + 8) * elements;
		void* current = *(void**)((nint)self + 24);
		if (current != null)
		{
			resized = (sbyte*)realloc(current, bytes);
			// When realloc fails, the old block and pointer are kept. When malloc fails, null is
			// stored.
			if (resized == null)
			{
				return false;
			}
			*(void**)((nint)self + 24) = resized;
		}
		else
		{
			memory = malloc(bytes);
			*(void**)((nint)self + 24) = memory;
			if (memory == null)
			{
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// Offset 16 holds the capacity, and offset 20 holds the block size in elements. Example with
	/// block 8, capacity 32 and count 30: uElNo 10 needs 2 blocks, and 30 - 10 = 20 exceeds 8 + 4,
	/// so the result is 16. uElNo 20 needs 3 blocks, and 10 does not exceed 12, so capacity stays
	/// at 32. uElNo 0 returns 8.
	/// </summary>
	internal static unsafe uint MemBaseRoundUp(CRxMemBase* self, uint uElNo)
	{
		uint neededBlocks;
		uint blockSize = *(uint*)((nint)self + 20);
		if (blockSize > 1u)
		{
			uint divisor = *(uint*)((nint)self + 20);
			uint threshold;
			uint allocatedBlocks = *(uint*)((nint)self + 16) / divisor;
			neededBlocks = uElNo / divisor;
			if (uElNo % divisor > 0u)
			{
				neededBlocks = neededBlocks + 1u;
			}
			if (neededBlocks == 0u)
			{
				uElNo = blockSize;
			}
			else if (neededBlocks < allocatedBlocks)
			{
				threshold = *(uint*)((nint)self + 20);
				if ((uint)(*(int*)((nint)self + 12) - (int)uElNo) > (threshold >> 1) + threshold)
				{
					uElNo = blockSize * neededBlocks;
				}
				else
				{
					uElNo = blockSize * allocatedBlocks;
				}
			}
			else
			{
				uElNo = blockSize * neededBlocks;
			}
		}
		return uElNo;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool MemBaseReserve(CRxMemBase* self, uint uNo)
	{
		// Reservation never goes below the current count.
		uint count = *(uint*)((nint)self + 12);
		if (uNo < count)
		{
			uNo = count;
		}
		uNo = MemBaseRoundUp(self, uNo);
		if (!MemBaseAllocate(self, uNo))
		{
			return false;
		}
		*(uint*)((nint)self + 16) = uNo;
		*(byte*)((nint)self + 4) = 0;
		return true;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool MemBaseSetCount(CRxMemBase* self, uint ano)
	{
		uint rounded;
		uint count = *(uint*)((nint)self + 12);
		// A count of zero is not short-circuited, so setting 0 still goes through rounding, which
		// yields one block.
		if (ano == count && count > 0u)
		{
			return true;
		}
		rounded = MemBaseRoundUp(self, ano);
		// While the flag is set, storage is reallocated to exactly the rounded size whenever that
		// size differs, so it can shrink.
		if (*(byte*)((nint)self + 4) != 0)
		{
			if (rounded != *(uint*)((nint)self + 16))
			{
				if (!MemBaseAllocate(self, rounded))
				{
					return false;
				}
				*(uint*)((nint)self + 16) = rounded;
			}
			*(uint*)((nint)self + 12) = ano;
		}
		else if (rounded <= *(uint*)((nint)self + 16))
		{
			*(uint*)((nint)self + 12) = ano;
		}
		else
		{
			if (!MemBaseAllocate(self, rounded))
			{
				return false;
			}
			*(uint*)((nint)self + 12) = ano;
			*(uint*)((nint)self + 16) = rounded;
		}
		return true;
	}

	internal static unsafe CRxIncidentReporting* IncidentReportingConstruct(CRxIncidentReporting* self)
	{
		IncidentReportConstruct((CRxIncidentReport*)self);
		return self;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IncidentReportingAdd(CRxIncidentReporting* self, CRxIncident* xInc)
	{
		// Always returns true; nothing from the report's add is checked.
		IncidentReportAdd((CRxIncidentReport*)self, xInc);
		return true;
	}

	internal static unsafe int CharTraitsCompare(sbyte* _First1, sbyte* _First2, uint _Count)
	{
		// Compares bytes as unsigned values. A count of 0 returns 0.
		byte* left = (byte*)_First1;
		byte* right = (byte*)_First2;
		for (uint remaining = _Count; remaining != 0u; remaining--)
		{
			if (*left < *right)
			{
				return -1;
			}
			if (*left > *right)
			{
				return 1;
			}
			left = left + 1;
			right = right + 1;
		}
		return 0;
	}

	internal static unsafe CRxIncident* IncidentAssign(CRxIncident* self, CRxIncident* xIncident)
	{
		*(int*)((nint)self + 36) = *(int*)((nint)xIncident + 36);
		*(int*)((nint)self + 4) = *(int*)((nint)xIncident + 4);
		// Each string is copied in full (position 0, maximum count). The ints at offsets 36, 4 and
		// 124 are copied as plain values.
		StdStringAssign((std.StdString*)((nint)self + 8), (std.StdString*)((nint)xIncident + 8), 0u, uint.MaxValue);
		StdStringAssign((std.StdString*)((nint)self + 40), (std.StdString*)((nint)xIncident + 40), 0u, uint.MaxValue);
		StdStringAssign((std.StdString*)((nint)self + 68), (std.StdString*)((nint)xIncident + 68), 0u, uint.MaxValue);
		StdStringAssign((std.StdString*)((nint)self + 96), (std.StdString*)((nint)xIncident + 96), 0u, uint.MaxValue);
		*(int*)((nint)self + 124) = *(int*)((nint)xIncident + 124);
		return self;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IncidentReportCreateList(CRxIncidentReport* self)
	{
		// Fails if a list already exists, so an existing list is never replaced.
		if (*(void**)((nint)self + 4) != null)
		{
			return false;
		}
		IncidentList* list = null;
		IncidentList* memory = (IncidentList*)@new(40u);
		bool constructed = false;
		try
		{
			if (memory != null)
			{
				list = IncidentListConstruct(memory, 0u);
			}
			constructed = true;
		}
		finally
		{
			// If construction throws, the raw 40-byte block is released before the exception
			// propagates.
			if (!constructed)
			{
				delete((void*)memory);
			}
		}
		*(IncidentList**)((nint)self + 4) = list;
		// A failed allocation leaves a null list stored and returns false.
		if (list == null)
		{
			return false;
		}
		IncidentListSetCount(list, 0u);
		return true;
	}

	internal static unsafe CRxIncidentReport* IncidentReportAdd(CRxIncidentReport* self, CRxIncident* xIncident)
	{
		IncidentList* list = *(IncidentList**)((nint)self + 4);
		if (list == null)
		{
			return self;
		}
		// Empties the list before appending, so the report does not accumulate earlier incidents.
		// Without a list, the add is silently skipped.
		IncidentListSetCount(list, 0u);
		IncidentListAppend(list, xIncident);
		return self;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IncidentListSetCount(IncidentList* self, uint ano)
	{
		// The int at offset 24 is the count field of the storage block embedded at offset 12.
		if ((int)ano == *(int*)((nint)self + 24))
		{
			return true;
		}
		uint itemCount = *(uint*)((nint)self + 8);
		// Shrinking resizes the items before the storage, and growing resizes the storage before
		// the items. Either way, the storage is only resized while it is at least as large as the
		// item range being kept.
		if (itemCount > ano)
		{
			if (!IncidentListResizeItems(self, ano))
			{
				return false;
			}
			if (!MemBaseSetCount((CRxMemBase*)((nint)self + 12), ano))
			{
				return false;
			}
		}
		else if (itemCount < ano)
		{
			if (!MemBaseSetCount((CRxMemBase*)((nint)self + 12), ano))
			{
				return false;
			}
			if (!IncidentListResizeItems(self, ano))
			{
				return false;
			}
		}
		return true;
	}

	internal static unsafe CRxRandom* RandomConstruct(CRxRandom* self, int nseed)
	{
		*(int*)((nint)self + 228) = 1000000000;
		*(int*)((nint)self + 232) = 161803398;
		*(int*)((nint)self + 236) = 0;
		*(double*)((nint)self + 240) = 1e-09;
		*(int*)((nint)self + 248) = 0;
		*(double*)((nint)self + 264) = 1.0;
		*(double*)((nint)self + 272) = 0.0;
		RandomSeed(self, nseed);
		return self;
	}

	internal static unsafe void RandomSeed(CRxRandom* self, int nseed)
	{
		int* values = (int*)((nint)self + 4);
		// The seed is folded into the range below the modulus before filling the table.
		int seedValue = (*(int*)((nint)self + 232) - nseed) % *(int*)((nint)self + 228);
		values[55] = seedValue;
		int next = 1;
		for (int i = 1; i < 55; i++)
		{
			// Steps the fill index by 21 modulo 55, so entries are filled in a scattered order.
			int index = 21 * i % 55;
			values[index] = next;
			next = seedValue - next;
			if (next < *(int*)((nint)self + 236))
			{
				next = *(int*)((nint)self + 228) + next;
			}
			seedValue = values[index];
		}
		// Four mixing passes subtract shifted entries and wrap negatives back by adding the
		// modulus.
		for (int pass = 0; pass < 4; pass++)
		{
			for (int i = 1; i <= 55; i++)
			{
				values[i] = values[i] - values[(i + 29) % 55 + 2];
				if (values[i] < *(int*)((nint)self + 236))
				{
					values[i] = values[i] + *(int*)((nint)self + 228);
				}
			}
		}
		*(int*)self = -1;
		*(int*)((nint)self + 4) = 30;
	}

	/// <summary>
	/// The two indices at offsets 0 and 4 each wrap at 55. After seeding they start at -1 and 30,
	/// so the first call uses entries 0 and 31.
	/// </summary>
	internal static unsafe uint RandomNext(CRxRandom* self)
	{
		*(int*)self = *(int*)self + 1;
		if (*(int*)self == 55)
		{
			*(int*)self = 0;
		}
		*(int*)((nint)self + 4) = *(int*)((nint)self + 4) + 1;
		if (*(int*)((nint)self + 4) == 55)
		{
			*(int*)((nint)self + 4) = 0;
		}
		int result;
		int* values = (int*)((nint)self + 8);
		result = values[*(int*)self] - values[*(int*)((nint)self + 4)];
		// A negative difference, for example -5, becomes 999999995 after adding the modulus. That
		// value is stored back in the table and returned.
		if (result < *(int*)((nint)self + 236))
		{
			result = *(int*)((nint)self + 228) + result;
		}
		values[*(int*)self] = result;
		return (uint)result;
	}
}
