using System.Runtime.InteropServices;

namespace ASD_CPP2C;

internal partial class Module1
{
	/// <summary>
	/// Chooses between a file-backed mapping and a global-memory block, picking file mode when
	/// dwBufferSize is above dwThresholdBufferSize. Returns 1 when a buffer of at least the needed
	/// size is ready and 0 when opening, mapping or allocating fails. The two 64-bit fields cleared
	/// first are reset on every call, including the early reuse returns.
	/// </summary>
	internal static unsafe int azq(FileBufferW* buffer, char* szFilePath, ulong dwBufferSize, uint dwThresholdBufferSize)
	{
		bool flag = true;
		*(long*)((nint)buffer + 2066) = 0L;
		*(long*)((nint)buffer + 2074) = 0L;
		int num;
		if (dwBufferSize > dwThresholdBufferSize)
		{
			num = 1;
		}
		else
		{
			num = 0;
		}
		*(int*)((nint)buffer + 2094) = num;
		// File mode reuses an already open handle and mapping when the buffer is in file mode
		// (kind 1 at offset 4) and the recorded size at offset 2082 is at least dwBufferSize, so
		// growing the request, or coming back from memory mode, reopens the file.
		if (num != 0)
		{
			uint fileHandle = (uint)*(int*)((nint)buffer + 2054);
			if (fileHandle != uint.MaxValue && *(int*)((nint)buffer + 2058) != 0 && *(short*)((nint)buffer + 4) == 1 && dwBufferSize <= (ulong)*(long*)((nint)buffer + 2082))
			{
				return 1;
			}
			// An open mapping that is too small, or kept through memory mode, is released through
			// azs before a new one is made.
			// The mode flag is then written again, so it stays 1 after that release.
			if (fileHandle != uint.MaxValue && *(int*)((nint)buffer + 2058) != 0)
			{
				azs(buffer, 0);
				*(int*)((nint)buffer + 2094) = 1;
			}
			// Creation disposition 4 opens the file or creates it. The 268435456u flag asks the
			// system for random access, and the 0 share mode keeps other openers out while the
			// handle is held.
			void* file = CreateFileW(szFilePath, 3221225472u, 0u, null, 4u, 268435456u, null);
			*(int*)((nint)buffer + 2054) = (int)file;
			// A file handle that failed is stored as -1 and not as 0. The checks above compare
			// against uint.MaxValue for that reason.
			if (!((nint)file != -1))
			{
				return 0;
			}
			char* filePath = (char*)((nint)buffer + 6);
			// The path is copied into the buffer's own 1024-character field so that it can still
			// be deleted after the caller's string is gone.
			wcscpy_s(filePath, 1024u, szFilePath);
			// The 64-bit size is split into high and low 32-bit halves for the mapping call. A
			// size of 0x1_0000_0010 gives high 1 and low 0x10.
			void* mapping = CreateFileMappingW((void*)*(int*)((nint)buffer + 2054), null, 4u, (uint)(dwBufferSize >> 32), (uint)dwBufferSize, null);
			*(int*)((nint)buffer + 2058) = (int)mapping;
			// When mapping fails, the file just created is closed and deleted, and the handle
			// field is set back to 0.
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
			uint block = (uint)*(int*)((nint)buffer + 2102);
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
			// The cast to int limits memory mode to sizes below 2 GiB. This is one reason large
			// requests belong on the file path.
			if (MiiGlobalAlloc((MiiMemBuf*)((nint)buffer + 2098), (int)dwBufferSize) != flag)
			{
				return 0;
			}
			*(int*)((nint)buffer + 2062) = *(int*)((nint)buffer + 2102);
			*(short*)((nint)buffer + 4) = 2;
		}
		return 1;
	}

	/// <summary>
	/// Returns 0 without calling azh when the block's leading size field is 0, so empty blocks are
	/// never passed on.
	/// </summary>
	internal static unsafe int azw(CImgBlock* block, byte* lpImgData)
	{
		uint size = (uint)*(int*)block;
		if (size == 0u)
		{
			return 0;
		}
		return azh(size, (sbyte*)lpImgData, (ulong)*(long*)((nint)block + 8), (uint*)((nint)block + 16));
	}

	/// <summary>
	/// Binary change is switched on when either projection direction is requested. Both cached
	/// masks are released and zeroed, so they get rebuilt under the new settings, and two pairs of
	/// fields are reset from their stored originals.
	/// </summary>
	internal static unsafe void bag(CImagePreProcess* process, int bProjectionHor, int bProjectionVer, int nLevelMax, int nLevelT)
	{
		*(int*)((nint)process + 1376) = bProjectionHor;
		*(int*)((nint)process + 1380) = bProjectionVer;
		int binaryChange;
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
			bxt(calibrationMask);
			*(int*)((nint)process + 1388) = 0;
		}
		uint printMask = (uint)*(int*)((nint)process + 1392);
		if (printMask != 0u)
		{
			bxt(printMask);
			*(int*)((nint)process + 1392) = 0;
		}
		*(int*)((nint)process + 1400) = *(int*)((nint)process + 1396);
		*(int*)((nint)process + 1412) = *(int*)((nint)process + 1408);
	}

	internal static unsafe void bak(CImagePreProcess* process, float fDmin, float fDmax, int nMinLevelRange)
	{
		*(float*)((nint)process + 1476) = fDmin;
		*(float*)((nint)process + 1480) = fDmax;
		*(int*)((nint)process + 1472) = nMinLevelRange;
	}

	/// <summary>
	/// Outline loss becomes active when at least one of bHor or bVer is nonzero.
	/// </summary>
	internal static unsafe void bal(CImagePreProcess* process, int bHor, int bVer)
	{
		int lossOutline;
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
	/// Selects one of three Mats spaced 56 bytes apart. Any select value other than 2 or 3,
	/// including 0 or a negative value, falls back to the first Mat.
	/// </summary>
	internal static unsafe cv.Mat* bam(CImagePreProcess* process, int select)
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

	internal static unsafe void bas(std.hf* vector)
	{
		bav(vector);
	}

	internal static unsafe void bau(std.iy* vector)
	{
		baw(vector);
	}

	internal static unsafe void bax(std.iy* vector, CImgBlock** _First, CImgBlock** _Last)
	{
	}

	internal static unsafe std.ja* bay(std.hf* vector)
	{
		return (std.ja*)vector;
	}

	internal static unsafe void baz(std.hf* vector, uint* _First, uint* _Last)
	{
	}

	/// <summary>
	/// Resizes a vector of 4-byte elements. Shrinking only moves the end pointer. Growing
	/// reallocates through bbm when capacity is too small, and otherwise fills the new slots in
	/// place through bbn.
	/// </summary>
	internal static unsafe void bbg(std.hf* vector, uint _Newsize, std._Value_init_tag* _Val)
	{
		int last = *(int*)((nint)vector + 4);
		int first = *(int*)vector;
		uint oldSize = (uint)(last - first >> 2);
		if (_Newsize < oldSize)
		{
			*(int*)((nint)vector + 4) = (int)_Newsize * 4 + first;
		}
		else if (_Newsize > oldSize)
		{
			if (_Newsize > (uint)(*(int*)((nint)vector + 8) - first >> 2))
			{
				bbm(vector, _Newsize, _Val);
			}
			else
			{
				*(int*)((nint)vector + 4) = (int)bbn((uint*)last, _Newsize - oldSize, (std.ja*)vector);
			}
		}
	}

	/// <summary>
	/// Computes growth capacity as 1.5 times the current capacity, capped at 1073741823 elements of
	/// 4 bytes. For capacity 10 and a request of 12 the result is 15, and for a request of 20 the
	/// result is 20.
	/// </summary>
	internal static unsafe uint bbk(std.iy* vector, uint _Newsize)
	{
		uint capacity = (uint)(*(int*)((nint)vector + 8) - *(int*)vector >> 2);
		uint half = capacity >> 1;
		// Written as a subtraction so that capacity plus half cannot overflow.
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
	/// Counts above 1073741823 go to agv before the multiply, so _Count * 4 cannot wrap. Sizes of
	/// 4096 bytes or more go through aok, smaller ones through new, and a count of 0 returns null.
	/// </summary>
	internal static unsafe CImgBlock** bbl(std.iz* allocator, uint _Count)
	{
		if (_Count > 1073741823u)
		{
			agv();
		}
		uint num = _Count * 4u;
		void* result;
		if (num >= 4096u)
		{
			result = aok(num);
		}
		else if (num != 0u)
		{
			result = @new(num);
		}
		else
		{
			result = null;
		}
		return (CImgBlock**)result;
	}

	/// <summary>
	/// Copies raw bytes with memmove, so the ranges may overlap. Returns the destination end,
	/// rounded down to whole 4-byte elements.
	/// </summary>
	internal static unsafe CImgBlock** bbo(CImgBlock** _First, CImgBlock** _Last, CImgBlock** _Dest, std.iz* _Al)
	{
		int num = (int)((nint)_Last - (nint)_First);
		memmove((void*)_Dest, (void*)_First, (uint)num);
		return (CImgBlock**)((num >> 2) * 4 + (nint)_Dest);
	}

	internal static unsafe uint bbr(std.hf* vector, uint _Newsize)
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

	internal static unsafe uint* bbs(std.ja* allocator, uint _Count)
	{
		if (_Count > 1073741823u)
		{
			agv();
		}
		uint num = _Count * 4u;
		void* result;
		if (num >= 4096u)
		{
			result = aok(num);
		}
		else if (num != 0u)
		{
			result = @new(num);
		}
		else
		{
			result = null;
		}
		return (uint*)result;
	}

	internal static unsafe uint* bbt(uint* _First, uint* _Last, uint* _Dest, std.ja* _Al)
	{
		int num = (int)((nint)_Last - (nint)_First);
		memmove((void*)_Dest, (void*)_First, (uint)num);
		return (uint*)((num >> 2) * 4 + (nint)_Dest);
	}

	/// <summary>
	/// A string whose capacity is 16 or more keeps its characters on the heap, and the first field
	/// then holds a pointer. Shorter strings are stored inline in the object.
	/// </summary>
	internal static unsafe int CreateFolder(std.cg* strPath)
	{
		sbyte* lpPathName = (sbyte*)strPath;
		if (16u <= (uint)*(int*)((nint)strPath + 20))
		{
			lpPathName = (sbyte*)*(int*)strPath;
		}
		return CreateDirectoryA(lpPathName, null);
	}

	/// <summary>
	/// Frees any handle already held before allocating, so it can be called again on the same
	/// MiiMemBuf. Flag 66 asks for movable, zero-filled memory, and the block stays locked while in
	/// use.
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
		void* ptr = GlobalAlloc(66u, (uint)nBufSize);
		*(int*)pBuf = (int)ptr;
		// On failure the handle field is left at 0, and the pointer and size fields keep their old
		// values.
		if (ptr == null)
		{
			return false;
		}
		*(int*)((nint)pBuf + 4) = (int)GlobalLock(ptr);
		*(int*)((nint)pBuf + 8) = nBufSize;
		return true;
	}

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
	/// Allocates h * rowBytes zero-filled bytes and locks them. Offset 16 holds the start of the
	/// data and offset 24 holds the end, one past the last byte. The int multiply can overflow when
	/// images are very large.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ImgBufNew(IMAGEBUF* ImBuf, void** hImBuf, int w, int h, int depth, int rowBytes)
	{
		uint oldHandle = (uint)*(int*)hImBuf;
		if (oldHandle != 0u)
		{
			GlobalFree((void*)oldHandle);
		}
		uint num = (uint)(h * rowBytes);
		void* value = GlobalAlloc(66u, num);
		*(int*)hImBuf = (int)value;
		if (value == null)
		{
			return false;
		}
		*(int*)((nint)ImBuf + 8) = w;
		*(int*)((nint)ImBuf + 12) = h;
		*(short*)ImBuf = (short)depth;
		*(int*)((nint)ImBuf + 4) = rowBytes;
		void* ptr = GlobalLock((void*)*(int*)hImBuf);
		*(int*)((nint)ImBuf + 16) = (int)ptr;
		*(int*)((nint)ImBuf + 24) = (int)((int)num + (nint)ptr);
		return true;
	}

	/// <summary>
	/// Measures the null-terminated string _Ptr in characters. A wide string with capacity 8 or
	/// more is stored on the heap.
	/// </summary>
	internal static unsafe uint bbw(std.ch* str, char* _Ptr, uint _Off)
	{
		char* end = _Ptr;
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
		if (8u <= (uint)*(int*)((nint)str + 20))
		{
			szBuffer = (char*)*(int*)str;
		}
		return bci(szBuffer, (uint)*(int*)((nint)str + 16), _Off, _Ptr, length, default(std.cc));
	}

	internal static unsafe void bbz(std.dp* error)
	{
	}

	internal static unsafe void bcd(std.dr._Bxty* locbase)
	{
	}

	internal static unsafe std.di* bch(std.di* _Ostr, std.ch* _Str)
	{
		uint vlSize = (uint)*(int*)((nint)_Str + 16);
		char* lpStr = (char*)_Str;
		if (8u <= (uint)*(int*)((nint)_Str + 20))
		{
			lpStr = (char*)*(int*)_Str;
		}
		return bct(_Ostr, lpStr, vlSize);
	}

	internal static unsafe uint bcn(std.ch* str)
	{
		return 2147483646u;
	}

	/// <summary>
	/// Counts above 2147483647 go to agv before the multiply by 2 bytes per character.
	/// </summary>
	internal static unsafe char* bcp(std.dy* allocator, uint _Count)
	{
		if (_Count > 2147483647u)
		{
			agv();
		}
		uint num = _Count * 2u;
		void* result;
		if (num >= 4096u)
		{
			result = aok(num);
		}
		else if (num != 0u)
		{
			result = @new(num);
		}
		else
		{
			result = null;
		}
		return (char*)result;
	}

	/// <summary>
	/// Writes the decimal digits of _UVal backwards, ending just before _RNext, and returns the
	/// first digit. Values above 32 bits are split into 9-digit chunks that are padded with leading
	/// zeros. For example, 12345678901 becomes 12 followed by 345678901. A value of 0 still writes
	/// the single digit "0".
	/// </summary>
	internal static unsafe sbyte* bcs(sbyte* _RNext, ulong _UVal)
	{
		if (_UVal > 4294967295ul)
		{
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
		uint value = (uint)_UVal;
		do
		{
			_RNext--;
			uint valueNext = value / 10u;
			*_RNext = (sbyte)((int)value - (int)valueNext * 10 + 48);
			value = valueNext;
		}
		while (value != 0u);
		return _RNext;
	}

	internal static unsafe short bcy(CIpImgPrc* processor)
	{
		return 1;
	}

	internal static unsafe int bda(CIpImgPrc* processor, byte* buffer1, uint dwWidth, uint dwHeight, uint dwRowBytes, ushort wDepth, float* fAng, int nThresh, int bSave)
	{
		return bcz(processor, buffer1, dwWidth, dwHeight, dwRowBytes, wDepth, fAng, bSave);
	}

	/// <summary>
	/// An index at or past the element count, with 24-byte elements, goes to bdf before the address
	/// is formed.
	/// </summary>
	internal static unsafe cv.eh* bdc(std.jg* vector, uint _Pos)
	{
		int first = *(int*)vector;
		if ((uint)((*(int*)((nint)vector + 4) - first) / 24) <= _Pos)
		{
			bdf();
		}
		return (cv.eh*)((int)(_Pos * 24u) + first);
	}

	internal static unsafe void bdd(std.jg* vector)
	{
		bdg(vector);
	}

	/// <summary>
	/// Derives the mask window from dwMaskSize. For example, a size of 9 gives a half of 4, a
	/// border of 8, a quarter of 2, and a kernel width of 5. The processing end is dwPrcH plus the
	/// border, and the last band adds dwPrcH once more.
	/// </summary>
	internal static unsafe short bdm(CIpMask* mask, uint dwWidth, ushort wDepth, uint dwMaskType, uint dwMaskSize, uint dwPrcH)
	{
		*(int*)((nint)mask + 484) = (int)dwMaskType;
		*(int*)((nint)mask + 488) = (int)dwMaskSize;
		uint halfSize = dwMaskSize >> 1;
		*(int*)((nint)mask + 492) = (int)halfSize;
		*(int*)((nint)mask + 496) = (int)halfSize << 1;
		*(int*)((nint)mask + 376) = (int)bdu(mask);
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
		short result = (short)bds(mask, dwWidth, wDepth);
		return result;
	}

	internal static unsafe short bdn(CIpMask* mask, double dGain, int nDiffLimit)
	{
		*(double*)((nint)mask + 436) = dGain;
		*(int*)((nint)mask + 460) = nDiffLimit;
		return 1;
	}

	/// <summary>
	/// The second sigma is fixed at dSigma / 2.5. For example, a sigma of 5 gives 2.
	/// </summary>
	internal static unsafe short bdo(CIpMask* mask, double dSigma, double dGain, int nDiffLimit)
	{
		*(double*)((nint)mask + 420) = dSigma;
		*(double*)((nint)mask + 444) = dGain;
		*(int*)((nint)mask + 460) = nDiffLimit;
		*(double*)((nint)mask + 428) = dSigma / 2.5;
		return (short)bdt(mask);
	}

	internal static unsafe short bdp(CIpMask* mask, int nResolution)
	{
		return 1;
	}

	/// <summary>
	/// Type 0 passes the input straight through with no copy. Types 1 and 2 go to bdw, types 3 to 6
	/// go to bdv, and any other type returns 0 with the outputs left unset.
	/// </summary>
	internal static unsafe short bdq(CIpMask* mask, byte* lpImgDataIn, uint dwWidth, uint dwHeight, uint dwRowBytes, ushort wDepth, int bImageEnd, byte** lpImgDataOut, uint* dwWOut, uint* dwHOut, uint* dwRowBytesOut)
	{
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
			return (short)bdw(mask, lpImgDataIn, dwWidth, dwHeight, dwRowBytes, wDepth, bImageEnd, lpImgDataOut, dwWOut, dwHOut, dwRowBytesOut);
		case 3:
		case 4:
		case 5:
		case 6:
			return (short)bdv(mask, lpImgDataIn, dwWidth, dwHeight, dwRowBytes, wDepth, bImageEnd, lpImgDataOut, dwWOut, dwHOut, dwRowBytesOut);
		default:
			return 0;
		}
	}

	internal static unsafe void bdr(CIpMask* mask)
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

	internal static unsafe void beq(CIpMatch* match, uint un32MaxPositions)
	{
		*(int*)((nint)match + 40) = (int)un32MaxPositions;
		*(int*)((nint)match + 44) = (int)un32MaxPositions;
	}

	internal static unsafe void ber(CIpMatch* match, int n32Pro)
	{
	}

	internal static unsafe void bes(CIpMatch* match, uint un32FinalReduction)
	{
	}

	internal static unsafe void bet(CIpMatch* match, E_CORRELATION_MODE eMode)
	{
	}

	internal static unsafe void beu(CIpMatch* match, float f32ScaleMax, float f32ScaleMin)
	{
	}

	internal static unsafe void bev(CIpMatch* match, float f32MinAngleMax, float f32MinAngleMin)
	{
	}

	/// <summary>
	/// Only scales in the range (0, 1] are accepted. Any other value leaves the previous scale in
	/// place.
	/// </summary>
	internal static unsafe void bew(CIpMatch* match, double dThumbScale)
	{
		if (!(dThumbScale <= 0d) && !(dThumbScale > 1d))
		{
			*(double*)((nint)match + 32) = dThumbScale;
		}
	}

	internal static unsafe void bex(CIpMatch* match, float f32MinScore)
	{
		*(double*)((nint)match + 48) = f32MinScore;
	}

	/// <summary>
	/// A negative nOmp is clamped to 0.
	/// </summary>
	internal static unsafe void bey(CIpMatch* match, int nOmp)
	{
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
	/// Returns 1 when the conversion succeeds and -1 when it fails.
	/// </summary>
	internal static unsafe int bez(CIpMatch* match, byte* lpImgSrc, int width, int height, int depth, int rowBytes)
	{
		int num = -1;
		if (CV_Imgbuf2Mat_8U(lpImgSrc, width, height, depth, rowBytes, (cv.Mat*)((nint)match + 72), true))
		{
			num = -num;
		}
		return num;
	}

	internal static unsafe int bfa(CIpMatch* match, byte* lpImgSrc, int width, int height, int depth, int rowBytes)
	{
		int result;
		if (!CV_Imgbuf2Mat_8U(lpImgSrc, width, height, depth, rowBytes, (cv.Mat*)((nint)match + 152), false))
		{
			result = -1;
		}
		else
		{
			result = bfe(match, (cv.Mat*)((nint)match + 152));
		}
		return result;
	}

	internal static unsafe uint bfb(CIpMatch* match)
	{
		return 0u;
	}

	internal static unsafe uint bfc(CIpMatch* match, int index, float* f32Angle, float* f32CenterX, float* f32CenterY)
	{
		return 0u;
	}

	internal static unsafe uint bfc(CIpMatch* match, int index, MatchPosition* position)
	{
		return 0u;
	}

	/// <summary>
	/// Constructs the element in place when spare capacity remains and advances the end pointer by
	/// the 40-byte element size. Otherwise bfr reallocates and inserts at the end.
	/// </summary>
	internal static unsafe void bfg(std.jk* vector, cv.bc* mat, double* score, c.ae* extra)
	{
		int* lastSlot = (int*)((nint)vector + 4);
		uint last = (uint)*lastSlot;
		if ((int)last != *(int*)((nint)vector + 8))
		{
			std.jl* element = (std.jl*)*lastSlot;
			bgg(element, default(std._Exact_args_t), mat, score, extra);
			*lastSlot = *lastSlot + 40;
		}
		else
		{
			bfr(vector, last, mat, score, extra);
		}
	}

	internal static unsafe void bfl(std.jk* vector)
	{
		bfn(vector);
	}

	internal static unsafe cv.Mat* cbs(std.cj* vector, uint _Pos)
	{
		return (cv.Mat*)((int)(_Pos * 56u) + *(int*)vector);
	}

	/// <summary>
	/// Releases the current storage, then takes over the three pointers of _Right and clears them,
	/// so _Right ends up empty.
	/// </summary>
	internal static unsafe void bfp(std.jk* vector, std.jk* _Right, std._Equal_allocators equalAllocators)
	{
		bfn(vector);
		*(int*)vector = *(int*)_Right;
		*(int*)((nint)vector + 4) = *(int*)((nint)_Right + 4);
		*(int*)((nint)vector + 8) = *(int*)((nint)_Right + 8);
		*(int*)_Right = 0;
		*(int*)((nint)_Right + 4) = 0;
		*(int*)((nint)_Right + 8) = 0;
	}

	internal static unsafe void bfu(std.jn* vector)
	{
		uint first = (uint)*(int*)vector;
		if (first != 0u)
		{
			akx((std.cj*)first);
		}
	}

	internal static unsafe uint bfx(std.jk* vector, uint _Newsize)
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

	internal static unsafe std.jl* bfy(std.jm* allocator, uint _Count)
	{
		if (_Count > 107374182u)
		{
			agv();
		}
		uint num = _Count * 40u;
		void* result;
		if (num >= 4096u)
		{
			result = aok(num);
		}
		else if (num != 0u)
		{
			result = @new(num);
		}
		else
		{
			result = null;
		}
		return (std.jl*)result;
	}

	internal static unsafe void bfz(std.cj* vector, uint _Newcapacity)
	{
		cv.Mat* first = amg((std.dx*)vector, _Newcapacity);
		*(int*)vector = (int)first;
		*(int*)((nint)vector + 4) = (int)first;
		*(int*)((nint)vector + 8) = (int)((int)_Newcapacity * 56 + (nint)first);
	}

	/// <summary>
	/// For ranges of more than 40 elements, takes the median of three medians, with each sample
	/// spaced about count/8 apart. Smaller ranges use a plain median of three. The resulting order
	/// is descending by the double at offset 24.
	/// </summary>
	internal static unsafe void bgr(std.jl* _First, std.jl* _Mid, std.jl* _Last, i.__l3.jj _Pred)
	{
		int count = (int)(((nint)_Last - (nint)_First) / 40);
		if (40 < count)
		{
			int step = count + 1 >> 3;
			int twoSteps = (step << 1) * 40;
			int oneStep = step * 40;
			bgu(_First, (std.jl*)((nint)_First + oneStep), (std.jl*)(twoSteps + (nint)_First), _Pred);
			bgu((std.jl*)((nint)_Mid - oneStep), _Mid, (std.jl*)(oneStep + (nint)_Mid), _Pred);
			std.jl* lastMid = (std.jl*)((nint)_Last - oneStep);
			bgu((std.jl*)((nint)_Last - twoSteps), lastMid, _Last, _Pred);
			bgu((std.jl*)((nint)_First + oneStep), _Mid, lastMid, _Pred);
		}
		else
		{
			bgu(_First, _Mid, _Last, _Pred);
		}
	}

	/// <summary>
	/// The score is copied before the self-assignment check, and only the string part is
	/// reassigned.
	/// </summary>
	internal static unsafe std.jo* bgs(std.jo* pair, std.jo* _Right)
	{
		*(double*)((nint)pair + 24) = *(double*)((nint)_Right + 24);
		if ((nint)pair != (nint)_Right)
		{
			alb((std.cg*)pair);
			alg((std.cg*)pair, (std.cg*)_Right);
		}
		return pair;
	}

	internal static unsafe void bgu(std.jl* _First, std.jl* _Mid, std.jl* _Last, i.__l3.jj _Pred)
	{
		if (*(double*)((nint)_Mid + 24) > *(double*)((nint)_First + 24))
		{
			bgv(_Mid, _First);
		}
		if (*(double*)((nint)_Last + 24) > *(double*)((nint)_Mid + 24))
		{
			bgv(_Last, _Mid);
			if (*(double*)((nint)_Mid + 24) > *(double*)((nint)_First + 24))
			{
				bgv(_Mid, _First);
			}
		}
	}

	internal static unsafe void bgw(std.jo* pair, std.jo* _Right)
	{
		double score = *(double*)((nint)pair + 24);
		*(double*)((nint)pair + 24) = *(double*)((nint)_Right + 24);
		*(double*)((nint)_Right + 24) = score;
		bgy((std.cg*)pair, (std.cg*)_Right);
	}

	internal static unsafe std.jp* bgx(std.jp* target, std.jp* _Right)
	{
		if ((nint)target != (nint)_Right)
		{
			alb((std.cg*)target);
			alg((std.cg*)target, (std.cg*)_Right);
		}
		return target;
	}

	/// <summary>
	/// When stepping past the end of the current slice, the step is undone and bzp moves the
	/// iterator on to the next position.
	/// </summary>
	internal static unsafe cv.MatConstIterator* bhb(cv.MatConstIterator* iterator)
	{
		if (*(int*)iterator != 0)
		{
			int step = *(int*)((nint)iterator + 4);
			*(int*)((nint)iterator + 8) = *(int*)((nint)iterator + 8) + step;
			int current = *(int*)((nint)iterator + 8);
			if ((uint)current >= (uint)*(int*)((nint)iterator + 16))
			{
				*(int*)((nint)iterator + 8) = current - step;
				bzp(iterator, 1, true);
			}
		}
		return iterator;
	}

	internal static unsafe void bhc(cv.gf* mat)
	{
		bxr((cv.Mat*)mat);
	}

	internal static unsafe int bhl(CIpRgbPacking* packing, uint dwModelCode, uint dwModelCodeSub)
	{
		return bho(packing, dwModelCode, dwModelCodeSub);
	}

	internal static unsafe stPackingInfo* bhv(stPackingInfo* info)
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
	/// Moves the vector out of _Right. The source fields are cleared before the target is written,
	/// which keeps self-move from leaving duplicates behind.
	/// </summary>
	internal static unsafe std.ct* cby(std.ct* target, std.ct* _Right)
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

	internal static unsafe void big(std.cw* set, cv.bc* _Val)
	{
		bih(set, _Val);
	}

	internal static unsafe void bik(std.jy* vector)
	{
		uint first = (uint)*(int*)vector;
		if (first != 0u)
		{
			bfn((std.jk*)first);
		}
	}

	internal static unsafe void bil(std.jz* vector)
	{
		uint first = (uint)*(int*)vector;
		if (first != 0u)
		{
			ajz((std.ct*)first);
		}
	}

	internal static unsafe void bim(std.ct* vector, uint _Newcapacity)
	{
		cv.be* first = bio((std.ea*)vector, _Newcapacity);
		*(int*)vector = (int)first;
		*(int*)((nint)vector + 4) = (int)first;
		*(int*)((nint)vector + 8) = (int)((int)_Newcapacity * 16 + (nint)first);
	}

	internal static unsafe void bin(std.jk* vector, uint _Newcapacity)
	{
		std.jl* first = bfy((std.jm*)vector, _Newcapacity);
		*(int*)vector = (int)first;
		*(int*)((nint)vector + 4) = (int)first;
		*(int*)((nint)vector + 8) = (int)((int)_Newcapacity * 40 + (nint)first);
	}

	internal static unsafe cv.be* bio(std.ea* allocator, uint _Count)
	{
		if (_Count > 268435455u)
		{
			agv();
		}
		uint num = _Count * 16u;
		void* result;
		if (num >= 4096u)
		{
			result = aok(num);
		}
		else if (num != 0u)
		{
			result = @new(num);
		}
		else
		{
			result = null;
		}
		return (cv.be*)result;
	}

	/// <summary>
	/// Normalizes two corners into x, y, width and height. For example, (5,2) and (1,7) give
	/// (1,2,4,5).
	/// </summary>
	internal static unsafe cv.be* amo(cv.be* rect, cv.bd* pt1, cv.bd* pt2)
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

	internal static unsafe cv.cn* biq(cv.cn* target, cv.ei* source)
	{
		*(double*)target = *(double*)source;
		*(double*)((nint)target + 8) = *(double*)((nint)source + 8);
		*(double*)((nint)target + 16) = *(double*)((nint)source + 16);
		*(double*)((nint)target + 24) = *(double*)((nint)source + 24);
		return target;
	}

	internal static unsafe cv.ka* biw(cv.ka* target, cv.ka* source)
	{
		*(int*)target = *(int*)source;
		*(int*)((nint)target + 4) = *(int*)((nint)source + 4);
		*(int*)((nint)target + 8) = *(int*)((nint)source + 8);
		*(int*)((nint)target + 12) = *(int*)((nint)source + 12);
		*(int*)((nint)target + 16) = *(int*)((nint)source + 16);
		return target;
	}

	internal static unsafe uint biz(std.ct* vector, uint _Newsize)
	{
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

	/// <summary>
	/// The growth cap of 536870911 matches 8-byte elements.
	/// </summary>
	internal static unsafe uint bjb(std.cw* vector, uint _Newsize)
	{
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

	internal static unsafe cv.ei* bjc(cv.ei* result, cv.ek* source, double alpha, cv.Matx_ScaleOp* op)
	{
		*(double*)result = *(double*)source * alpha;
		*(double*)((nint)result + 8) = *(double*)((nint)source + 8) * alpha;
		*(double*)((nint)result + 16) = *(double*)((nint)source + 16) * alpha;
		*(double*)((nint)result + 24) = *(double*)((nint)source + 24) * alpha;
		return result;
	}

	internal static unsafe void bji(std.kb* maxSize)
	{
	}
}
