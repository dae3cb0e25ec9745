/*
 * Provides static helpers that work on native-layout structures through raw byte offsets. Alloc
 * sets up a work buffer as either a file mapping or a global memory block. Other setters write
 * fields of preprocessing, mask and template-match objects at fixed offsets. The rest is container
 * and string plumbing: growth sizing, allocation, moves, resize and element access for vectors of
 * 4-, 8-, 16-, 24-, 40- and 56-byte elements. Pointers and handles are stored as 32-bit ints
 * throughout. Vectors keep first at offset 0, last at 4 and capacity end at 8. Strings keep their
 * size at 16 and their capacity at 20.
 */
using System.Runtime.InteropServices;

namespace ASD_CPP2C;

internal partial class Module1
{
	/// <summary>
	/// Clears the 8-byte fields at 2066 and 2074, then picks file mode or memory mode and records
	/// the choice at 2094. It returns 1 on success, including when an existing buffer is reused,
	/// and 0 when the file, the mapping or the memory block cannot be made. With a threshold of
	/// 1048576, a request of 2000000 takes file mode and a request of 1048576 takes memory mode.
	/// </summary>
	internal static unsafe int Alloc(FileBufferW* buffer, char* szFilePath, ulong dwBufferSize, uint dwThresholdBufferSize)
	{
		*(long*)((nint)buffer + 2066) = 0L;
		*(long*)((nint)buffer + 2074) = 0L;
		int fileMode;
		// The comparison is strict, so a size equal to the threshold stays in memory mode.
		if (dwBufferSize > dwThresholdBufferSize)
		{
			fileMode = 1;
		}
		else
		{
			fileMode = 0;
		}
		*(int*)((nint)buffer + 2094) = fileMode;
		// File mode reuses an already open handle and mapping when the buffer is in file mode
		// (kind 1 at offset 4) and the recorded size at offset 2082 is at least dwBufferSize, so
		// growing the request, or coming back from memory mode, reopens the file.
		if (fileMode != 0)
		{
			// The file handle lives at 2054 as a 32-bit int, and uint.MaxValue, the invalid-handle
			// value -1, marks it as not open.
			uint fileHandle = (uint)*(int*)((nint)buffer + 2054);
			if (fileHandle != uint.MaxValue && *(int*)((nint)buffer + 2058) != 0 && *(short*)((nint)buffer + 4) == 1 && dwBufferSize <= (ulong)*(long*)((nint)buffer + 2082))
			{
				return 1;
			}
			// An open mapping that is too small, or kept through memory mode, is released through
			// Free before a new one is made.
			// The mode flag is then written again, so it stays 1 after that release.
			if (fileHandle != uint.MaxValue && *(int*)((nint)buffer + 2058) != 0)
			{
				Free(buffer, 0);
				*(int*)((nint)buffer + 2094) = 1;
			}
			// Opens the file for read and write with no sharing, and creates it if absent. The
			// handle is written to 2054 before the check, so a failure leaves -1 there.
			void* file = CreateFileW(szFilePath, 3221225472u, 0u, null, 4u, 268435456u, null);
			*(int*)((nint)buffer + 2054) = (int)file;
			if (!((nint)file != -1))
			{
				return 0;
			}
			// Keeps a copy of the path at offset 6. wcscpy_s limits it to 1024 wide characters
			// including the terminator. The copy is what DeleteFileW removes if the mapping fails.
			char* filePath = (char*)((nint)buffer + 6);
			wcscpy_s(filePath, 1024u, szFilePath);
			// The 64-bit size is split into high and low 32-bit halves. For example, 0x100000000
			// gives high 1 and low 0. The mapping is read/write, and its handle goes to 2058.
			void* mapping = CreateFileMappingW((void*)*(int*)((nint)buffer + 2054), null, 4u, (uint)(dwBufferSize >> 32), (uint)dwBufferSize, null);
			*(int*)((nint)buffer + 2058) = (int)mapping;
			// When the mapping fails, the file just opened is closed and deleted and the handle
			// field is set to 0.
			if (mapping == null)
			{
				CloseHandle((void*)*(int*)((nint)buffer + 2054));
				DeleteFileW(filePath);
				*(int*)((nint)buffer + 2054) = 0;
				return 0;
			}
			*(long*)((nint)buffer + 2082) = (long)dwBufferSize;
			*(short*)((nint)buffer + 4) = 1;
		}
		else
		{
			// Offset 2098 holds a MiiMemBuf, so 2102 is its locked data pointer. A nonzero value
			// means a block is currently held.
			uint block = (uint)*(int*)((nint)buffer + 2102);
			// Reuse needs kind 2 (memory) and a recorded size at 2082 no smaller than the request.
			// Otherwise any held block is freed and reallocated.
			if (block != 0u && *(short*)((nint)buffer + 4) == 2 && dwBufferSize <= (ulong)*(long*)((nint)buffer + 2082))
			{
				return 1;
			}
			if (block != 0u)
			{
				MiiGlobalFree((MiiMemBuf*)((nint)buffer + 2098));
				*(int*)((nint)buffer + 2062) = 0;
			}
			*(long*)((nint)buffer + 2082) = (long)dwBufferSize;
			// The recorded size is written before the allocation is tried, so after a failure 2082
			// holds the requested size while no block exists. On success the data pointer is
			// mirrored at 2062.
			if (!MiiGlobalAlloc((MiiMemBuf*)((nint)buffer + 2098), (int)dwBufferSize))
			{
				return 0;
			}
			*(int*)((nint)buffer + 2062) = *(int*)((nint)buffer + 2102);
			*(short*)((nint)buffer + 4) = 2;
		}
		return 1;
	}

	/// <summary>
	/// Returns 0 without calling CopyImageBlock when the block's leading size field is 0, so empty blocks are
	/// never passed on.
	/// </summary>
	internal static unsafe int CopyData(CImgBlock* block, byte* lpImgData)
	{
		uint size = (uint)*(int*)block;
		if (size == 0u)
		{
			return 0;
		}
		// Hands CopyImageBlock the size, the destination, the 64-bit field at offset 8 and the
		// address of offset 16, and returns its result unchanged.
		return CopyImageBlock(size, (sbyte*)lpImgData, (ulong)*(long*)((nint)block + 8), (uint*)((nint)block + 16));
	}

	/// <summary>
	/// Stores the horizontal and vertical flags at 1376 and 1380, and the level values at 1368 and
	/// 1384. Masks held at 1388 and 1392 are freed and zeroed, so none survives the change of
	/// settings. The method also copies 1396 into 1400 and 1408 into 1412.
	/// </summary>
	internal static unsafe void SetProjection(CImagePreProcess* process, int bProjectionHor, int bProjectionVer, int nLevelMax, int nLevelT)
	{
		*(int*)((nint)process + 1376) = bProjectionHor;
		*(int*)((nint)process + 1380) = bProjectionVer;
		int binaryChange;
		// The flag at 1372 is 1 if either direction is set. For example, hor 0 and ver 1 give 1,
		// and only 0 and 0 give 0.
		if (bProjectionHor == 0 && bProjectionVer == 0)
		{
			binaryChange = 0;
		}
		else
		{
			binaryChange = 1;
		}
		*(int*)((nint)process + 1372) = binaryChange;
		*(int*)((nint)process + 1368) = nLevelMax;
		*(int*)((nint)process + 1384) = nLevelT;
		uint calibrationMask = (uint)*(int*)((nint)process + 1388);
		if (calibrationMask != 0u)
		{
			FreeMask(calibrationMask);
			*(int*)((nint)process + 1388) = 0;
		}
		uint printMask = (uint)*(int*)((nint)process + 1392);
		if (printMask != 0u)
		{
			FreeMask(printMask);
			*(int*)((nint)process + 1392) = 0;
		}
		*(int*)((nint)process + 1400) = *(int*)((nint)process + 1396);
		*(int*)((nint)process + 1412) = *(int*)((nint)process + 1408);
	}

	/// <summary>
	/// Stores the three values as given, with no range check, so fDmin above fDmax is kept as is.
	/// </summary>
	internal static unsafe void SetAutoLevel(CImagePreProcess* process, float fDmin, float fDmax, int nMinLevelRange)
	{
		*(float*)((nint)process + 1476) = fDmin;
		*(float*)((nint)process + 1480) = fDmax;
		*(int*)((nint)process + 1472) = nMinLevelRange;
	}

	internal static unsafe void SetLossOutline(CImagePreProcess* process, int bHor, int bVer)
	{
		int lossOutline;
		// The enable flag at 132556 is 1 when either direction is nonzero. The separate flags go
		// to 132560 and 132564.
		if (bHor == 0 && bVer == 0)
		{
			lossOutline = 0;
		}
		else
		{
			lossOutline = 1;
		}
		*(int*)((nint)process + 132556) = lossOutline;
		*(int*)((nint)process + 132560) = bHor;
		*(int*)((nint)process + 132564) = bVer;
	}

	/// <summary>
	/// Three 56-byte Mats sit back to back from 132736, at +0, +56 and +112. Any select other than
	/// 2 or 3, including 0 or a negative, returns the first.
	/// </summary>
	internal static unsafe cv.Mat* GetMat(CImagePreProcess* process, int select)
	{
		switch (select)
		{
		case 1:
			return (cv.Mat*)((nint)process + 132736);
		case 2:
			return (cv.Mat*)((nint)process + 132792);
		case 3:
			return (cv.Mat*)((nint)process + 132848);
		}
		return (cv.Mat*)((nint)process + 132736);
	}

	internal static unsafe void Destruct(std.vector_uint* vector)
	{
		_Tidy(vector);
	}

	internal static unsafe void Destruct(std.vector_CImgBlock_ptr* vector)
	{
		_Tidy(vector);
	}

	/// <summary>
	/// Pointer elements need no destruction, so there is nothing to do for the range.
	/// </summary>
	internal static unsafe void _Destroy(std.vector_CImgBlock_ptr* vector, CImgBlock** _First, CImgBlock** _Last)
	{
	}

	/// <summary>
	/// The allocator takes no space and sits at offset 0, so the vector's own address is used as
	/// the allocator.
	/// </summary>
	internal static unsafe std.allocator_uint* _Getal(std.vector_uint* vector)
	{
		return (std.allocator_uint*)vector;
	}

	/// <summary>
	/// Unsigned int elements need no destruction, so the range is left as is.
	/// </summary>
	internal static unsafe void _Destroy(std.vector_uint* vector, uint* _First, uint* _Last)
	{
	}

	/// <summary>
	/// Resizes a vector of 4-byte elements. Shrinking only moves the end pointer. Growing
	/// reallocates through _Resize_reallocate when capacity is too small, and otherwise fills the new slots in
	/// place through _Uninitialized_value_construct_n.
	/// </summary>
	internal static unsafe void _Resize(std.vector_uint* vector, uint _Newsize, std._Value_init_tag* _Val)
	{
		int last = *(int*)((nint)vector + 4);
		int first = *(int*)vector;
		// The element count is the byte distance over 4. For example, first 1000 and last 1040
		// give 10. An equal new size changes nothing.
		uint oldSize = (uint)(last - first >> 2);
		if (_Newsize < oldSize)
		{
			*(int*)((nint)vector + 4) = (int)_Newsize * 4 + first;
		}
		else if (_Newsize > oldSize)
		{
			// The capacity is (end - first) / 4. With size 10, capacity 16 and a new size of 12,
			// two slots are value-constructed in place and last moves on by 8 bytes.
			if (_Newsize > (uint)(*(int*)((nint)vector + 8) - first >> 2))
			{
				_Resize_reallocate(vector, _Newsize, _Val);
			}
			else
			{
				*(int*)((nint)vector + 4) = (int)_Uninitialized_value_construct_n((uint*)last, _Newsize - oldSize, (std.allocator_uint*)vector);
			}
		}
	}

	/// <summary>
	/// Grows the capacity by half, but never below _Newsize. Capacity 10 gives 15, and _Newsize 20
	/// then gives 20. The limit 1073741823 is the largest count of 4-byte elements whose byte size
	/// fits in 32 bits.
	/// </summary>
	internal static unsafe uint _Calculate_growth(std.vector_CImgBlock_ptr* vector, uint _Newsize)
	{
		uint capacity = (uint)(*(int*)((nint)vector + 8) - *(int*)vector >> 2);
		uint half = capacity >> 1;
		// The check is done before the add so that half + capacity cannot overflow. For example,
		// capacity 800000000 with half 400000000 exceeds 673741823 and returns the limit.
		if (capacity > 1073741823u - half)
		{
			return 1073741823u;
		}
		uint grown = half + capacity;
		if (grown >= _Newsize)
		{
			return grown;
		}
		return _Newsize;
	}

	/// <summary>
	/// Counts above 1073741823 go to _Throw_bad_array_new_length before the multiply, so _Count * 4 cannot wrap. Sizes of
	/// 4096 bytes or more go through _Allocate_manually_vector_aligned, smaller ones through new, and a count of 0 returns null.
	/// </summary>
	internal static unsafe CImgBlock** allocate(std.allocator_CImgBlock_ptr* allocator, uint _Count)
	{
		if (_Count > 1073741823u)
		{
			_Throw_bad_array_new_length();
		}
		uint bytes = _Count * 4u;
		void* memory;
		// 1024 pointers make exactly 4096 bytes and take the aligned path, while 1023 make 4092
		// bytes and go through new.
		if (bytes >= 4096u)
		{
			memory = _Allocate_manually_vector_aligned(bytes);
		}
		else if (bytes != 0u)
		{
			memory = @new(bytes);
		}
		else
		{
			memory = null;
		}
		return (CImgBlock**)memory;
	}

	/// <summary>
	/// memmove copes with overlapping ranges. The return value is _Dest plus the same number of
	/// whole elements, so three pointers (12 bytes) return _Dest + 12. An empty range copies
	/// nothing and returns _Dest.
	/// </summary>
	internal static unsafe CImgBlock** _Uninitialized_move(CImgBlock** _First, CImgBlock** _Last, CImgBlock** _Dest, std.allocator_CImgBlock_ptr* _Al)
	{
		int bytes = (int)((nint)_Last - (nint)_First);
		memmove(_Dest, _First, (uint)bytes);
		return (CImgBlock**)((bytes >> 2) * 4 + (nint)_Dest);
	}

	/// <summary>
	/// Uses the same growth rule and limit as the pointer-vector version above, for 4-byte unsigned
	/// elements.
	/// </summary>
	internal static unsafe uint _Calculate_growth(std.vector_uint* vector, uint _Newsize)
	{
		uint capacity = (uint)(*(int*)((nint)vector + 8) - *(int*)vector >> 2);
		uint half = capacity >> 1;
		if (capacity > 1073741823u - half)
		{
			return 1073741823u;
		}
		uint grown = half + capacity;
		if (grown >= _Newsize)
		{
			return grown;
		}
		return _Newsize;
	}

	internal static unsafe uint* allocate(std.allocator_uint* allocator, uint _Count)
	{
		if (_Count > 1073741823u)
		{
			_Throw_bad_array_new_length();
		}
		uint bytes = _Count * 4u;
		void* memory;
		if (bytes >= 4096u)
		{
			memory = _Allocate_manually_vector_aligned(bytes);
		}
		else if (bytes != 0u)
		{
			memory = @new(bytes);
		}
		else
		{
			memory = null;
		}
		return (uint*)memory;
	}

	internal static unsafe uint* _Uninitialized_move(uint* _First, uint* _Last, uint* _Dest, std.allocator_uint* _Al)
	{
		int bytes = (int)((nint)_Last - (nint)_First);
		memmove(_Dest, _First, (uint)bytes);
		return (uint*)((bytes >> 2) * 4 + (nint)_Dest);
	}

	internal static unsafe int CreateFolder(std.basic_string_char* strPath)
	{
		sbyte* lpPathName = (sbyte*)strPath;
		// A capacity below 16 means the text is stored inline at offset 0. Otherwise offset 0
		// holds a pointer to heap text.
		if (16u <= (uint)*(int*)((nint)strPath + 20))
		{
			lpPathName = (sbyte*)*(int*)strPath;
		}
		// Creates only the final path component. CreateDirectoryA returns 0 if the directory
		// already exists or a parent is missing.
		return CreateDirectoryA(lpPathName, null);
	}

	/// <summary>
	/// The MiiMemBuf layout is handle at 0, locked pointer at 4 and size at 8. Any held handle is
	/// unlocked and freed first. The flags ask for moveable, zero-filled memory, which has to be
	/// locked to get a usable pointer. On failure only the handle field is rewritten, to null, and
	/// the pointer and size fields are left as they were.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool MiiGlobalAlloc(MiiMemBuf* pBuf, int nBufSize)
	{
		uint vlHandle = (uint)*(int*)pBuf;
		if (vlHandle != 0u)
		{
			GlobalUnlock((void*)vlHandle);
			GlobalFree((void*)*(int*)pBuf);
		}
		void* handle = GlobalAlloc(66u, (uint)nBufSize);
		*(int*)pBuf = (int)handle;
		if (handle == null)
		{
			return false;
		}
		*(int*)((nint)pBuf + 4) = (int)GlobalLock(handle);
		*(int*)((nint)pBuf + 8) = nBufSize;
		return true;
	}

	/// <summary>
	/// Zeroes all three fields even when no handle was held, so a second call finds nothing to
	/// release.
	/// </summary>
	internal static unsafe void MiiGlobalFree(MiiMemBuf* pBuf)
	{
		uint vlHandle = (uint)*(int*)pBuf;
		if (vlHandle != 0u)
		{
			GlobalUnlock((void*)vlHandle);
			GlobalFree((void*)*(int*)pBuf);
		}
		*(int*)pBuf = 0;
		*(int*)((nint)pBuf + 4) = 0;
		*(int*)((nint)pBuf + 8) = 0;
	}

	/// <summary>
	/// Frees any old handle and allocates h * rowBytes zero-filled bytes, which stay locked. The
	/// IMAGEBUF layout is depth as a short at 0, rowBytes at 4, w at 8, h at 12, data at 16 and end
	/// at 24. For example, h 50 and rowBytes 300 give 15000 bytes and an end of data + 15000. On
	/// failure the IMAGEBUF fields are not touched.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ImgBufNew(IMAGEBUF* ImBuf, void** hImBuf, int w, int h, int depth, int rowBytes)
	{
		uint oldHandle = (uint)*(int*)hImBuf;
		if (oldHandle != 0u)
		{
			GlobalFree((void*)oldHandle);
		}
		uint bytes = (uint)(h * rowBytes);
		void* handle = GlobalAlloc(66u, bytes);
		*(int*)hImBuf = (int)handle;
		if (handle == null)
		{
			return false;
		}
		*(int*)((nint)ImBuf + 8) = w;
		*(int*)((nint)ImBuf + 12) = h;
		*(short*)ImBuf = (short)depth;
		*(int*)((nint)ImBuf + 4) = rowBytes;
		void* data = GlobalLock((void*)*(int*)hImBuf);
		*(int*)((nint)ImBuf + 16) = (int)data;
		*(int*)((nint)ImBuf + 24) = (int)((int)bytes + (nint)data);
		return true;
	}

	internal static unsafe uint find(std.basic_string_wchar_t* str, char* _Ptr, uint _Off)
	{
		char* end = _Ptr;
		// Measures _Ptr up to its terminator. The byte distance over 2 gives the length in
		// characters, so "ab" spans 4 bytes and counts 2. An empty _Ptr passes length 0.
		if (*(short*)_Ptr != 0)
		{
			do
			{
				end++;
			}
			while (*(short*)end != 0);
		}
		uint length = (uint)(int)((nint)end - (nint)_Ptr >> 1);
		char* szBuffer = (char*)str;
		// Wide strings keep text inline while capacity is below 8 characters. Otherwise offset 0
		// holds a pointer.
		if (8u <= (uint)*(int*)((nint)str + 20))
		{
			szBuffer = (char*)*(int*)str;
		}
		return _Traits_find(szBuffer, (uint)*(int*)((nint)str + 16), _Off, _Ptr, length, default(std.cc));
	}

	internal static unsafe void Destruct(std.dp* error)
	{
	}

	internal static unsafe void Destruct(std._String_val_wchar_t._Bxty* locbase)
	{
	}

	/// <summary>
	/// Writes exactly the stored size from offset 16, not up to a terminator, so embedded zero
	/// characters are written too. The inline or heap choice follows the same capacity-8 rule as
	/// find.
	/// </summary>
	internal static unsafe std.basic_ostream_wchar_t* Insert(std.basic_ostream_wchar_t* _Ostr, std.basic_string_wchar_t* _Str)
	{
		uint vlSize = (uint)*(int*)((nint)_Str + 16);
		char* lpStr = (char*)_Str;
		if (8u <= (uint)*(int*)((nint)_Str + 20))
		{
			lpStr = (char*)*(int*)_Str;
		}
		return _Insert_string(_Ostr, lpStr, vlSize);
	}

	internal static unsafe uint max_size(std.basic_string_wchar_t* str)
	{
		return 2147483646u;
	}

	/// <summary>
	/// Counts above 2147483647 go to _Throw_bad_array_new_length before the multiply by 2 bytes per character.
	/// </summary>
	internal static unsafe char* allocate(std.allocator_wchar_t* allocator, uint _Count)
	{
		if (_Count > 2147483647u)
		{
			_Throw_bad_array_new_length();
		}
		uint bytes = _Count * 2u;
		void* memory;
		if (bytes >= 4096u)
		{
			memory = _Allocate_manually_vector_aligned(bytes);
		}
		else if (bytes != 0u)
		{
			memory = @new(bytes);
		}
		else
		{
			memory = null;
		}
		return (char*)memory;
	}

	/// <summary>
	/// Writes decimal digits backward, ending just before _RNext, and returns a pointer to the
	/// first digit. The caller's buffer needs room for up to 20 digits. Zero writes a single '0',
	/// because the loop body runs once.
	/// </summary>
	internal static unsafe sbyte* _UIntegral_to_buff(sbyte* _RNext, ulong _UVal)
	{
		if (_UVal > 4294967295ul)
		{
			// Above 32 bits, nine-digit chunks are peeled off with 64-bit division and each is
			// written as exactly nine digits, leading zeros included. For example, 5000000000
			// writes "000000000", then the last part writes "5".
			do
			{
				ulong quotient = _UVal / 1000000000ul;
				uint chunk = (uint)(_UVal - quotient * 1000000000ul);
				_UVal = quotient;
				uint digits = 9u;
				do
				{
					_RNext--;
					uint chunkNext = chunk / 10u;
					*_RNext = (sbyte)((int)chunk - (int)chunkNext * 10 + 48);
					chunk = chunkNext;
					digits--;
				}
				while (digits > 0u);
			}
			while (_UVal > 4294967295ul);
		}
		uint remaining = (uint)_UVal;
		do
		{
			_RNext--;
			uint remainingNext = remaining / 10u;
			*_RNext = (sbyte)((int)remaining - (int)remainingNext * 10 + 48);
			remaining = remainingNext;
		}
		while (remaining != 0u);
		return _RNext;
	}

	internal static unsafe short bcy(CIpImgPrc* processor)
	{
		return 1;
	}

	internal static unsafe int GetSkewAngle(CIpImgPrc* processor, byte* image, uint dwWidth, uint dwHeight, uint dwRowBytes, ushort wDepth, float* fAng, int nThresh, int bSave)
	{
		return DetectSkewAngle(processor, image, dwWidth, dwHeight, dwRowBytes, wDepth, fAng, bSave);
	}

	/// <summary>
	/// An index at or past the element count, with 24-byte elements, goes to _Xrange before the address
	/// is formed.
	/// </summary>
	internal static unsafe cv.eh* at(std.vector_eh* vector, uint _Pos)
	{
		int first = *(int*)vector;
		if ((uint)((*(int*)((nint)vector + 4) - first) / 24) <= _Pos)
		{
			_Xrange();
		}
		// Position 2 gives first + 48.
		return (cv.eh*)((int)(_Pos * 24u) + first);
	}

	internal static unsafe void Destruct(std.vector_eh* vector)
	{
		_Tidy(vector);
	}

	/// <summary>
	/// Derives the mask geometry from dwMaskSize. Size 7 gives half 3 at 492 and an even span of 6
	/// at 496, and size 8 gives 4 and 8. The quarter is 1 at 400, which gives 3 at 396. With dwPrcH
	/// 100, offsets 500, 504 and 508 hold 100, 106 and 206. Defaults are gain 1.0 at 436 and limit
	/// 1280 at 460. GetMaskPixelCount runs once type and size are stored.
	/// </summary>
	internal static unsafe short InitMask(CIpMask* mask, uint dwWidth, ushort wDepth, uint dwMaskType, uint dwMaskSize, uint dwPrcH)
	{
		*(int*)((nint)mask + 484) = (int)dwMaskType;
		*(int*)((nint)mask + 488) = (int)dwMaskSize;
		uint halfSize = dwMaskSize >> 1;
		*(int*)((nint)mask + 492) = (int)halfSize;
		*(int*)((nint)mask + 496) = (int)halfSize << 1;
		*(int*)((nint)mask + 376) = (int)GetMaskPixelCount(mask);
		*(double*)((nint)mask + 436) = 1d;
		*(int*)((nint)mask + 460) = 1280;
		*(int*)((nint)mask + 408) = 1;
		*(int*)((nint)mask + 404) = 3;
		uint quarterSize = dwMaskSize >> 2;
		*(int*)((nint)mask + 400) = (int)quarterSize;
		*(int*)((nint)mask + 396) = (int)quarterSize * 2 + 1;
		*(int*)((nint)mask + 500) = (int)dwPrcH;
		uint processEnd = dwPrcH + (uint)*(int*)((nint)mask + 496);
		*(int*)((nint)mask + 504) = (int)processEnd;
		*(int*)((nint)mask + 508) = (int)(processEnd + dwPrcH);
		return (short)AllocOutputBuffer(mask, dwWidth, wDepth);
	}

	/// <summary>
	/// Overwrites the gain at 436 and the limit at 460 that InitMask set. No range check is made
	/// and the result is always 1.
	/// </summary>
	internal static unsafe short SetUnsharpParam(CIpMask* mask, double dGain, int nDiffLimit)
	{
		*(double*)((nint)mask + 436) = dGain;
		*(int*)((nint)mask + 460) = nDiffLimit;
		return 1;
	}

	/// <summary>
	/// Stores sigma at 420 and a gain at 444, which is separate from the unsharp gain at 436. The
	/// limit at 460 is shared with SetUnsharpParam. Offset 428 gets sigma / 2.5, so 5.0 gives 2.0.
	/// The result comes from CheckSigma, which runs after these stores.
	/// </summary>
	internal static unsafe short SetGaussParam(CIpMask* mask, double dSigma, double dGain, int nDiffLimit)
	{
		*(double*)((nint)mask + 420) = dSigma;
		*(double*)((nint)mask + 444) = dGain;
		*(int*)((nint)mask + 460) = nDiffLimit;
		*(double*)((nint)mask + 428) = dSigma / 2.5;
		return (short)CheckSigma(mask);
	}

	internal static unsafe short SetResolution(CIpMask* mask, int nResolution)
	{
		return 1;
	}

	/// <summary>
	/// Type 0 passes the input straight through with no copy. Types 1 and 2 go to ApplyBoxMask, types 3 to 6
	/// go to ApplyDogMask, and any other type returns 0 with the outputs left unset.
	/// </summary>
	internal static unsafe short ApplyMask(CIpMask* mask, byte* lpImgDataIn, uint dwWidth, uint dwHeight, uint dwRowBytes, ushort wDepth, int bImageEnd, byte** lpImgDataOut, uint* dwWOut, uint* dwHOut, uint* dwRowBytesOut)
	{
		// The type read here is the one InitMask stored at 484. In the pass-through case the
		// output pointer is the input buffer itself.
		switch (*(int*)((nint)mask + 484))
		{
		case 0:
			*dwWOut = dwWidth;
			*dwHOut = dwHeight;
			*dwRowBytesOut = dwRowBytes;
			*lpImgDataOut = lpImgDataIn;
			return 1;
		case 1:
		case 2:
			return (short)ApplyBoxMask(mask, lpImgDataIn, dwWidth, dwHeight, dwRowBytes, wDepth, bImageEnd, lpImgDataOut, dwWOut, dwHOut, dwRowBytesOut);
		case 3:
		case 4:
		case 5:
		case 6:
			return (short)ApplyDogMask(mask, lpImgDataIn, dwWidth, dwHeight, dwRowBytes, wDepth, bImageEnd, lpImgDataOut, dwWOut, dwHOut, dwRowBytesOut);
		default:
			return 0;
		}
	}

	internal static unsafe void Destruct(CIpMask* mask)
	{
	}

	internal static unsafe int beo(CIpMatch* match, char* strPath)
	{
		return 1;
	}

	internal static unsafe int bep(CIpMatch* match, char* strPath)
	{
		return 1;
	}

	/// <summary>
	/// Writes the same count to both 40 and 44.
	/// </summary>
	internal static unsafe void SetMaxPositions(CIpMatch* match, uint un32MaxPositions)
	{
		*(int*)((nint)match + 40) = (int)un32MaxPositions;
		*(int*)((nint)match + 44) = (int)un32MaxPositions;
	}

	internal static unsafe void ber(CIpMatch* match, int n32Pro)
	{
	}

	internal static unsafe void SetFinalReduction(CIpMatch* match, uint un32FinalReduction)
	{
	}

	internal static unsafe void SetCorrelationMode(CIpMatch* match, E_CORRELATION_MODE eMode)
	{
	}

	internal static unsafe void SetScaleRange(CIpMatch* match, float f32ScaleMax, float f32ScaleMin)
	{
	}

	internal static unsafe void SetAngleRange(CIpMatch* match, float f32MinAngleMax, float f32MinAngleMin)
	{
	}

	internal static unsafe void SetThumbScale(CIpMatch* match, double dThumbScale)
	{
		// Only values in (0, 1] are stored, and anything else leaves the earlier value in place.
		// NaN fails both comparisons and so is stored.
		if (!(dThumbScale <= 0d) && !(dThumbScale > 1d))
		{
			*(double*)((nint)match + 32) = dThumbScale;
		}
	}

	/// <summary>
	/// The float is widened to double at offset 48.
	/// </summary>
	internal static unsafe void SetMinScore(CIpMatch* match, float f32MinScore)
	{
		*(double*)((nint)match + 48) = f32MinScore;
	}

	internal static unsafe void SetOmpThreads(CIpMatch* match, int nOmp)
	{
		// Negative counts become 0, and 0 itself is kept.
		if (nOmp < 0)
		{
			*(int*)((nint)match + 208) = 0;
		}
		else
		{
			*(int*)((nint)match + 208) = nOmp;
		}
	}

	/// <summary>
	/// Converts the template into the Mat at 72. Status -1 is negated to 1 on success, so the
	/// result is 1 or -1.
	/// </summary>
	internal static unsafe int SetTemplate(CIpMatch* match, byte* lpImgSrc, int width, int height, int depth, int rowBytes)
	{
		int status = -1;
		if (CV_Imgbuf2Mat_8U(lpImgSrc, width, height, depth, rowBytes, (cv.Mat*)((nint)match + 72), true))
		{
			status = -status;
		}
		return status;
	}

	/// <summary>
	/// Converts the scene into the Mat at 152, which is reused on every call. The result is -1 if
	/// conversion fails, otherwise whatever FindTemplate returns.
	/// </summary>
	internal static unsafe int Match(CIpMatch* match, byte* lpImgSrc, int width, int height, int depth, int rowBytes)
	{
		int result;
		if (!CV_Imgbuf2Mat_8U(lpImgSrc, width, height, depth, rowBytes, (cv.Mat*)((nint)match + 152), false))
		{
			result = -1;
		}
		else
		{
			result = FindTemplate(match, (cv.Mat*)((nint)match + 152));
		}
		return result;
	}

	internal static unsafe uint bfb(CIpMatch* match)
	{
		return 0u;
	}

	internal static unsafe uint GetPosition(CIpMatch* match, int index, float* f32Angle, float* f32CenterX, float* f32CenterY)
	{
		return 0u;
	}

	internal static unsafe uint GetPosition(CIpMatch* match, int index, MatchPosition* position)
	{
		return 0u;
	}

	/// <summary>
	/// Constructs the element in place when spare capacity remains and advances the end pointer by
	/// the 40-byte element size. Otherwise _Emplace_reallocate reallocates and inserts at the end.
	/// </summary>
	internal static unsafe void emplace_back(std.vector_tuple_bc_double_ae* vector, cv.bc* position, double* score, c.ae* extra)
	{
		int* lastSlot = (int*)((nint)vector + 4);
		uint last = (uint)*lastSlot;
		if ((int)last != *(int*)((nint)vector + 8))
		{
			std.tuple_bc_double_ae* element = (std.tuple_bc_double_ae*)*lastSlot;
			Construct(element, default(std._Exact_args_t), position, score, extra);
			*lastSlot = *lastSlot + 40;
		}
		else
		{
			// When the vector is full, the current end pointer is passed as the insertion point.
			_Emplace_reallocate(vector, last, position, score, extra);
		}
	}

	internal static unsafe void Destruct(std.vector_tuple_bc_double_ae* vector)
	{
		_Tidy(vector);
	}

	/// <summary>
	/// No bounds check is made. Elements are 56-byte Mats, so position 3 gives first + 168.
	/// </summary>
	internal static unsafe cv.Mat* SubscriptConst(std.vector_Mat* vector, uint _Pos)
	{
		return (cv.Mat*)((int)(_Pos * 56u) + *(int*)vector);
	}

	/// <summary>
	/// Releases this vector's storage, takes the three pointers from _Right and zeroes them there,
	/// so only one vector owns the buffer. The allocator tag means no allocator comparison is
	/// needed.
	/// </summary>
	internal static unsafe void _Move_assign(std.vector_tuple_bc_double_ae* vector, std.vector_tuple_bc_double_ae* _Right, std._Equal_allocators equalAllocators)
	{
		_Tidy(vector);
		*(int*)vector = *(int*)_Right;
		*(int*)((nint)vector + 4) = *(int*)((nint)_Right + 4);
		*(int*)((nint)vector + 8) = *(int*)((nint)_Right + 8);
		*(int*)_Right = 0;
		*(int*)((nint)_Right + 4) = 0;
		*(int*)((nint)_Right + 8) = 0;
	}

	/// <summary>
	/// A guard whose pointer at offset 0 is zero does nothing. Otherwise the vector it points to is
	/// tidied.
	/// </summary>
	internal static unsafe void Destruct(std._Tidy_guard_vector_Mat* guard)
	{
		uint target = (uint)*(int*)guard;
		if (target != 0u)
		{
			_Tidy((std.vector_Mat*)target);
		}
	}

	/// <summary>
	/// Uses the same half-again growth for 40-byte elements. The limit 107374182 is the largest
	/// count whose byte size fits in 32 bits. Capacity 4 gives 6, and a request for 7 gives 7.
	/// </summary>
	internal static unsafe uint _Calculate_growth(std.vector_tuple_bc_double_ae* vector, uint _Newsize)
	{
		uint capacity = (uint)((*(int*)((nint)vector + 8) - *(int*)vector) / 40);
		uint half = capacity >> 1;
		if (capacity > 107374182u - half)
		{
			return 107374182u;
		}
		uint grown = half + capacity;
		if (grown >= _Newsize)
		{
			return grown;
		}
		return _Newsize;
	}

	internal static unsafe std.tuple_bc_double_ae* allocate(std.allocator_tuple_bc_double_ae* allocator, uint _Count)
	{
		// The check keeps _Count * 40 from wrapping. 102 elements make 4080 bytes and go through
		// new, while 103 make 4120 bytes and take the aligned path.
		if (_Count > 107374182u)
		{
			_Throw_bad_array_new_length();
		}
		uint bytes = _Count * 40u;
		void* memory;
		if (bytes >= 4096u)
		{
			memory = _Allocate_manually_vector_aligned(bytes);
		}
		else if (bytes != 0u)
		{
			memory = @new(bytes);
		}
		else
		{
			memory = null;
		}
		return (std.tuple_bc_double_ae*)memory;
	}

	/// <summary>
	/// Starts the vector empty, with first and last both at the new block, and capacity end at
	/// first + count * 56. A count of 0 makes all three null.
	/// </summary>
	internal static unsafe void _Buy_raw(std.vector_Mat* vector, uint _Newcapacity)
	{
		cv.Mat* first = allocate((std.allocator_Mat*)vector, _Newcapacity);
		*(int*)vector = (int)first;
		*(int*)((nint)vector + 4) = (int)first;
		*(int*)((nint)vector + 8) = (int)((int)_Newcapacity * 56 + (nint)first);
	}

	internal static unsafe void _Guess_median_unchecked(std.tuple_bc_double_ae* _First, std.tuple_bc_double_ae* _Mid, std.tuple_bc_double_ae* _Last, i.__l3.ByScoreDescending _Pred)
	{
		// _Last refers to an element itself, since _Med3_unchecked reads through it, so count is
		// one less than the number of elements. Beyond 40, a median of three medians is used with
		// step (count + 1) / 8. Count 80 gives step 10, sampling around _First, _Mid and _Last,
		// and the median of those ends at _Mid.
		int count = (int)(((nint)_Last - (nint)_First) / 40);
		if (40 < count)
		{
			int step = count + 1 >> 3;
			int twoSteps = (step << 1) * 40;
			int oneStep = step * 40;
			_Med3_unchecked(_First, (std.tuple_bc_double_ae*)((nint)_First + oneStep), (std.tuple_bc_double_ae*)(twoSteps + (nint)_First), _Pred);
			_Med3_unchecked((std.tuple_bc_double_ae*)((nint)_Mid - oneStep), _Mid, (std.tuple_bc_double_ae*)(oneStep + (nint)_Mid), _Pred);
			std.tuple_bc_double_ae* lastMid = (std.tuple_bc_double_ae*)((nint)_Last - oneStep);
			_Med3_unchecked((std.tuple_bc_double_ae*)((nint)_Last - twoSteps), lastMid, _Last, _Pred);
			_Med3_unchecked((std.tuple_bc_double_ae*)((nint)_First + oneStep), _Mid, lastMid, _Pred);
		}
		else
		{
			_Med3_unchecked(_First, _Mid, _Last, _Pred);
		}
	}

	internal static unsafe std.tuple_double_basic_string_char* Assign(std.tuple_double_basic_string_char* pair, std.tuple_double_basic_string_char* _Right)
	{
		*(double*)((nint)pair + 24) = *(double*)((nint)_Right + 24);
		if ((nint)pair != (nint)_Right)
		{
			_Tidy_deallocate((std.basic_string_char*)pair);
			_Construct_lv_contents((std.basic_string_char*)pair, (std.basic_string_char*)_Right);
		}
		return pair;
	}

	/// <summary>
	/// Sorts three elements into descending order of the score at offset 24. Scores 1, 3, 2 become
	/// 3, 1, 2, then 3, 2, 1. Equal scores are never swapped.
	/// </summary>
	internal static unsafe void _Med3_unchecked(std.tuple_bc_double_ae* _First, std.tuple_bc_double_ae* _Mid, std.tuple_bc_double_ae* _Last, i.__l3.ByScoreDescending _Pred)
	{
		if (*(double*)((nint)_Mid + 24) > *(double*)((nint)_First + 24))
		{
			swap(_Mid, _First);
		}
		if (*(double*)((nint)_Last + 24) > *(double*)((nint)_Mid + 24))
		{
			swap(_Last, _Mid);
			if (*(double*)((nint)_Mid + 24) > *(double*)((nint)_First + 24))
			{
				swap(_Mid, _First);
			}
		}
	}

	/// <summary>
	/// Exchanges the score at offset 24 and then the string parts.
	/// </summary>
	internal static unsafe void swap(std.tuple_double_basic_string_char* pair, std.tuple_double_basic_string_char* _Right)
	{
		double score = *(double*)((nint)pair + 24);
		*(double*)((nint)pair + 24) = *(double*)((nint)_Right + 24);
		*(double*)((nint)_Right + 24) = score;
		swap((std.basic_string_char*)pair, (std.basic_string_char*)_Right);
	}

	internal static unsafe std.tuple_basic_string_char* Assign(std.tuple_basic_string_char* target, std.tuple_basic_string_char* _Right)
	{
		// On self-assignment nothing is freed or copied.
		if ((nint)target != (nint)_Right)
		{
			_Tidy_deallocate((std.basic_string_char*)target);
			_Construct_lv_contents((std.basic_string_char*)target, (std.basic_string_char*)_Right);
		}
		return target;
	}

	/// <summary>
	/// When stepping past the end of the current slice, the step is undone and seek moves the
	/// iterator on to the next position.
	/// </summary>
	internal static unsafe cv.MatConstIterator* Increment(cv.MatConstIterator* iterator)
	{
		// An iterator whose first field is zero is returned unchanged. Offset 4 is the step, 8 the
		// current pointer and 16 the end of the slice, compared as unsigned.
		if (*(int*)iterator != 0)
		{
			int step = *(int*)((nint)iterator + 4);
			*(int*)((nint)iterator + 8) = *(int*)((nint)iterator + 8) + step;
			int current = *(int*)((nint)iterator + 8);
			if ((uint)current >= (uint)*(int*)((nint)iterator + 16))
			{
				*(int*)((nint)iterator + 8) = current - step;
				seek(iterator, 1, true);
			}
		}
		return iterator;
	}

	internal static unsafe void Destruct(cv.gf* mat)
	{
		Destruct((cv.Mat*)mat);
	}

	internal static unsafe int SetModel(CIpRgbPacking* packing, uint dwModelCode, uint dwModelCodeSub)
	{
		return StoreModelCode(packing, dwModelCode, dwModelCodeSub);
	}

	/// <summary>
	/// Zeroes the eight floats that fill the 32-byte structure.
	/// </summary>
	internal static unsafe stPackingInfo* Construct(stPackingInfo* info)
	{
		*(float*)info = 0f;
		*(float*)((nint)info + 4) = 0f;
		*(float*)((nint)info + 8) = 0f;
		*(float*)((nint)info + 12) = 0f;
		*(float*)((nint)info + 16) = 0f;
		*(float*)((nint)info + 20) = 0f;
		*(float*)((nint)info + 24) = 0f;
		*(float*)((nint)info + 28) = 0f;
		return info;
	}

	/// <summary>
	/// Takes over _Right's first, last and capacity-end pointers and leaves _Right empty, so the
	/// buffer has a single owner.
	/// </summary>
	internal static unsafe std.vector_Rect* MoveConstruct(std.vector_Rect* target, std.vector_Rect* _Right)
	{
		int end = *(int*)((nint)_Right + 8);
		*(int*)((nint)_Right + 8) = 0;
		int last = *(int*)((nint)_Right + 4);
		*(int*)((nint)_Right + 4) = 0;
		int first = *(int*)_Right;
		*(int*)_Right = 0;
		*(int*)target = first;
		*(int*)((nint)target + 4) = last;
		*(int*)((nint)target + 8) = end;
		return target;
	}

	internal static unsafe void push_back(std.vector_bc* vector, cv.bc* _Val)
	{
		emplace_back(vector, _Val);
	}

	internal static unsafe void Destruct(std._Tidy_guard_vector_tuple_bc_double_ae* guard)
	{
		uint target = (uint)*(int*)guard;
		if (target != 0u)
		{
			_Tidy((std.vector_tuple_bc_double_ae*)target);
		}
	}

	internal static unsafe void Destruct(std._Tidy_guard_vector_Rect* guard)
	{
		uint target = (uint)*(int*)guard;
		if (target != 0u)
		{
			_Tidy((std.vector_Rect*)target);
		}
	}

	/// <summary>
	/// Same as the other _Buy_raw overloads, with 16-byte Rect elements.
	/// </summary>
	internal static unsafe void _Buy_raw(std.vector_Rect* vector, uint _Newcapacity)
	{
		cv.Rect* first = allocate((std.allocator_Rect*)vector, _Newcapacity);
		*(int*)vector = (int)first;
		*(int*)((nint)vector + 4) = (int)first;
		*(int*)((nint)vector + 8) = (int)((int)_Newcapacity * 16 + (nint)first);
	}

	internal static unsafe void _Buy_raw(std.vector_tuple_bc_double_ae* vector, uint _Newcapacity)
	{
		std.tuple_bc_double_ae* first = allocate((std.allocator_tuple_bc_double_ae*)vector, _Newcapacity);
		*(int*)vector = (int)first;
		*(int*)((nint)vector + 4) = (int)first;
		*(int*)((nint)vector + 8) = (int)((int)_Newcapacity * 40 + (nint)first);
	}

	internal static unsafe cv.Rect* allocate(std.allocator_Rect* allocator, uint _Count)
	{
		// The limit keeps _Count * 16 inside 32 bits. 256 rects make 4096 bytes and take the
		// aligned path.
		if (_Count > 268435455u)
		{
			_Throw_bad_array_new_length();
		}
		uint bytes = _Count * 16u;
		void* memory;
		if (bytes >= 4096u)
		{
			memory = _Allocate_manually_vector_aligned(bytes);
		}
		else if (bytes != 0u)
		{
			memory = @new(bytes);
		}
		else
		{
			memory = null;
		}
		return (cv.Rect*)memory;
	}

	/// <summary>
	/// Normalizes two corners into x, y, width and height. For example, (10,20) and (4,30) give x
	/// 4, y 20, width 6 and height 10. Equal points give zero size, because width is max minus min
	/// with no +1.
	/// </summary>
	internal static unsafe cv.Rect* Construct(cv.Rect* rect, cv.Point* pt1, cv.Point* pt2)
	{
		int x2 = *(int*)pt2;
		int x1 = *(int*)pt1;
		int left;
		if (x2 >= x1)
		{
			left = x1;
		}
		else
		{
			left = x2;
		}
		*(int*)rect = left;
		int y2 = *(int*)((nint)pt2 + 4);
		int y1 = *(int*)((nint)pt1 + 4);
		int top;
		if (y2 >= y1)
		{
			top = y1;
		}
		else
		{
			top = y2;
		}
		*(int*)((nint)rect + 4) = top;
		int right;
		if (x1 >= x2)
		{
			right = x1;
		}
		else
		{
			right = x2;
		}
		*(int*)((nint)rect + 8) = right - left;
		int bottom;
		if (y1 >= y2)
		{
			bottom = y1;
		}
		else
		{
			bottom = y2;
		}
		*(int*)((nint)rect + 12) = bottom - top;
		return rect;
	}

	internal static unsafe cv.Scalar* Construct(cv.Scalar* target, cv.Vec4d* source)
	{
		*(double*)target = *(double*)source;
		*(double*)((nint)target + 8) = *(double*)((nint)source + 8);
		*(double*)((nint)target + 16) = *(double*)((nint)source + 16);
		*(double*)((nint)target + 24) = *(double*)((nint)source + 24);
		return target;
	}

	internal static unsafe cv.ka* CopyConstruct(cv.ka* target, cv.ka* source)
	{
		*(int*)target = *(int*)source;
		*(int*)((nint)target + 4) = *(int*)((nint)source + 4);
		*(int*)((nint)target + 8) = *(int*)((nint)source + 8);
		*(int*)((nint)target + 12) = *(int*)((nint)source + 12);
		*(int*)((nint)target + 16) = *(int*)((nint)source + 16);
		return target;
	}

	internal static unsafe uint _Calculate_growth(std.vector_Rect* vector, uint _Newsize)
	{
		// Rect elements are 16 bytes, hence the shift by 4. The limit is 268435455.
		uint capacity = (uint)(*(int*)((nint)vector + 8) - *(int*)vector >> 4);
		uint half = capacity >> 1;
		if (capacity > 268435455u - half)
		{
			return 268435455u;
		}
		uint grown = half + capacity;
		if (grown >= _Newsize)
		{
			return grown;
		}
		return _Newsize;
	}

	internal static unsafe uint _Calculate_growth(std.vector_bc* vector, uint _Newsize)
	{
		// Elements here are 8 bytes, hence the shift by 3. The limit is 536870911.
		uint capacity = (uint)(*(int*)((nint)vector + 8) - *(int*)vector >> 3);
		uint half = capacity >> 1;
		if (capacity > 536870911u - half)
		{
			return 536870911u;
		}
		uint grown = half + capacity;
		if (grown >= _Newsize)
		{
			return grown;
		}
		return _Newsize;
	}

	/// <summary>
	/// Scales each of the four components by alpha. (1, 2, 3, 4) with alpha 0.5 gives (0.5, 1, 1.5,
	/// 2).
	/// </summary>
	internal static unsafe cv.Vec4d* Construct(cv.Vec4d* result, cv.Matx41d* source, double alpha, cv.Matx_ScaleOp* op)
	{
		*(double*)result = *(double*)source * alpha;
		*(double*)((nint)result + 8) = *(double*)((nint)source + 8) * alpha;
		*(double*)((nint)result + 16) = *(double*)((nint)source + 16) * alpha;
		*(double*)((nint)result + 24) = *(double*)((nint)source + 24) * alpha;
		return result;
	}

	internal static unsafe void Destruct(std.kb* maxSize)
	{
	}
}
