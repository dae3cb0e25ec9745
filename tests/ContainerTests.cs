/*
 * Exercises Module1's vector, string, smart-pointer, rect and Mat-iterator routines on objects
 * built by hand in freshly allocated memory and read back at fixed byte offsets. Each vector is
 * three 32-bit pointers at offsets 0, 4 and 8: first element, end of elements and end of storage,
 * which F and Cap read. The tests push, resize, reserve, assign, move and destroy, then check
 * element contents and capacities. They also check the reference count that copied Mats share, and
 * that released buffers come back from a later allocation.
 */
using System;
using System.Text;
using ASD_CPP2C;

public unsafe class ContainerTests
{
    /// <summary>
    /// The tests treat this 12-byte block as zeroed, so every vector starts with all three pointers
    /// null, i.e. empty with no storage.
    /// </summary>
    private static T* Vec<T>() where T : unmanaged => (T*)Module1.GlobalAlloc(0x40, 12);

    /// <summary>
    /// Reads the 32-bit int at a byte offset; pointers are stored as ints throughout, so they come
    /// back as ints too.
    /// </summary>
    private static int F(void* p, int offset) => *(int*)((nint)p + offset);

    /// <summary>
    /// Capacity in elements is the storage bytes between offsets 0 and 8 divided by the element
    /// size; for example, 280 bytes of 56-byte Mats give 5.
    /// </summary>
    private static int Cap(void* v, int size) => (F(v, 8) - F(v, 0)) / size;

    /// <summary>
    /// Builds a 56-byte Mat header over a fresh rows*cols byte buffer with a reference count of 1
    /// held in its own heap int. The pointers stored at indices 10 and 11 point back into this same
    /// header, at index 2 and index 12. A correct copy must therefore repoint them at its own
    /// fields rather than at the source's, which the first test checks at offsets 40 and 44.
    /// </summary>
    private static cv.Mat* NewMat(int rows, int cols)
    {
        int* m = (int*)Module1.GlobalAlloc(0x40, 56);
        int data = (int)Module1.@new((uint)(rows * cols));
        int* u = (int*)Module1.@new(4);
        *u = 1;
        m[0] = 0x42FF4000;
        m[1] = 2;
        m[2] = rows;
        m[3] = cols;
        m[4] = m[5] = data;
        // Indices 4 and 5 hold the data start and indices 6 and 7 the data end, so the data is
        // rows*cols bytes, e.g. 6 bytes for a 2x3 Mat.
        m[6] = m[7] = data + rows * cols;
        m[9] = (int)u;
        m[10] = (int)(m + 2);
        m[11] = (int)(m + 12);
        // Index 12 is the row step, cols bytes, and index 13 is 1, matching 8-bit elements.
        m[12] = cols;
        m[13] = 1;
        return (cv.Mat*)m;
    }

    /// <summary>
    /// Lays out a 24-byte string. Text shorter than 16 chars sits inline from offset 0; longer text
    /// goes to a heap buffer whose pointer is stored at offset 0. The length is stored at offset 16
    /// and the capacity, length|15, at offset 20.
    /// </summary>
    private static std.basic_string_char* NewString(string text)
    {
        std.basic_string_char* s = (std.basic_string_char*)Module1.GlobalAlloc(0x40, 24);
        byte* chars = (byte*)s;
        if (text.Length >= 16)
        {
            // The buffer holds the capacity plus one byte for the terminator; for example, 28
            // chars give capacity 31 and a 32-byte buffer.
            chars = (byte*)Module1.@new((uint)(text.Length | 15) + 1);
            *(int*)s = (int)chars;
        }
        Encoding.ASCII.GetBytes(text).CopyTo(new Span<byte>(chars, text.Length));
        chars[text.Length] = 0;
        *(int*)((nint)s + 16) = text.Length;
        *(int*)((nint)s + 20) = text.Length | 15;
        return s;
    }

    [Fact]
    public void MatVectorPushesResizesReservesAndReleasesItsMats()
    {
        std.vector_Mat* v = Vec<std.vector_Mat>();
        cv.Mat* a = NewMat(2, 3);
        int* count = (int*)F(a, 36);
        for (int i = 0; i < 3; i++)
        {
            // Each push copies a, so the count that a's offset 36 points to rises from 1 to 4.
            Module1.push_back(v, a);
        }
        Assert.Equal(4, *count);
        for (uint i = 0; i < 3; i++)
        {
            cv.Mat* m = Module1.Subscript(v, i);
            // Every copy shares a's data pointer, keeps 2 rows and 3 cols and a step of 3, and has
            // self-pointers aimed at its own offsets 8 and 48.
            Assert.Equal(new[] { F(a, 16), 2, 3, (int)m + 8, (int)m + 48, 3 }, new[] { F(m, 16), F(m, 8), F(m, 12), F(m, 40), F(m, 44), F(m, 48) });
        }
        // Shrinking to one element destroys two copies, leaving the count at 2: a plus the
        // survivor.
        Module1._Resize(v, 1, null);
        Assert.Equal(2, *count);
        // Growing to five from capacity three ends at exactly capacity 5. The survivor carries
        // over without changing the count, and its data pointer still matches a's.
        Module1._Resize(v, 5, null);
        Assert.Equal(new[] { 5, 5, 2 }, new[] { (int)Module1.size(v), Cap(v, 56), *count });
        Assert.Equal(F(a, 16), F(Module1.Subscript(v, 0), 16));
        cv.Mat* added = Module1.Subscript(v, 4);
        // Each new Mat is empty: its flags word differs from a's, and its data and refcount
        // pointers are null. Its self-pointers point at its own fields.
        Assert.Equal(new[] { 0x42FF0000, 0, 0, (int)added + 8, (int)added + 48 }, new[] { F(added, 0), F(added, 16), F(added, 36), F(added, 40), F(added, 44) });

        // Reserving 100 reallocates but keeps the size, the count and the first Mat's data.
        Module1.reserve(v, 100);
        Assert.Equal(new[] { 5, 100, 2 }, new[] { (int)Module1.size(v), Cap(v, 56), *count });
        Assert.Equal(F(a, 16), F(Module1.Subscript(v, 0), 16));
        // A sixth copy fits in the reserved space and raises the count to 3.
        Module1.push_back(v, a);
        Assert.Equal(new[] { 6, 3 }, new[] { (int)Module1.size(v), *count });
        // A capacity request this large throws, and the vector is left intact for the Destruct
        // that follows.
        Assert.Throws<ArgumentOutOfRangeException>(() => Module1.reserve(v, 76695845));
        // The int just before the first element holds the raw block address. It is read before
        // Destruct frees the block, and the last assertion expects a later 5635-byte allocation to
        // return that same raw block.
        int raw = *(int*)(F(v, 0) - 4);
        Module1.Destruct(v);
        // Destruct nulls all three pointers and releases every element, so only a's own reference
        // remains.
        Assert.Equal(new[] { 0, 0, 0, 1 }, new[] { F(v, 0), F(v, 4), F(v, 8), *count });
        Assert.Equal(raw, (int)Module1.@new(5635));
    }

    [Fact]
    public void NumberVectorsResizeWithinAndPastCapacityAndAssignPastIt()
    {
        std.vector_uint* u = Vec<std.vector_uint>();
        Module1._Resize(u, 2, null);
        *(uint*)F(u, 0) = 7;
        ((uint*)F(u, 0))[1] = 8;
        // Shrinking to 1 and growing back to 2 value-initialises the regained slot, so the 8 at
        // index 1 becomes 0.
        Module1._Resize(u, 1, null);
        Module1._Resize(u, 2, null);
        Module1._Resize(u, 4, null);
        Assert.Equal(new uint[] { 7, 0, 0, 0 }, new Span<uint>((void*)F(u, 0), 4).ToArray());
        // Growing from capacity 2 to size 4 leaves capacity 4.
        Assert.Equal(4, Cap(u, 4));

        std.vector_double* d = Vec<std.vector_double>();
        Module1._Resize(d, 2, null);
        ((double*)F(d, 0))[0] = 1.5;
        ((double*)F(d, 0))[1] = 2.5;
        Module1._Resize(d, 1, null);
        Module1._Resize(d, 2, null);
        Module1._Resize(d, 4, null);
        Assert.Equal(new[] { 1.5, 0, 0, 0 }, new Span<double>((void*)F(d, 0), 4).ToArray());
        std.vector_double* ds = Vec<std.vector_double>();
        Module1._Resize(ds, 5, null);
        ((double*)F(ds, 0))[4] = 9.5;
        // Assigning five elements into capacity 4 reallocates. The new capacity is 6 (4 grown by
        // half) rather than 5, and every element is copied from the source.
        Module1.Assign(d, ds);
        Assert.Equal(new[] { 0, 0, 0, 0, 9.5 }, new Span<double>((void*)F(d, 0), 5).ToArray());
        Assert.Equal(6, Cap(d, 8));

        std.vector_int* n = Vec<std.vector_int>();
        int fill = 3;
        // When a fill pointer is given, new slots take *fill: [3,3], then 4 is written at index 1,
        // the vector shrinks to [3], grows to [3,5] with fill 5, and ends as [3,5,6,6] with fill
        // 6.
        Module1._Resize(n, 2, &fill);
        ((int*)F(n, 0))[1] = 4;
        Module1._Resize(n, 1, &fill);
        fill = 5;
        Module1._Resize(n, 2, &fill);
        fill = 6;
        Module1._Resize(n, 4, &fill);
        Assert.Equal(new[] { 3, 5, 6, 6 }, new Span<int>((void*)F(n, 0), 4).ToArray());
        std.vector_int* ns = Vec<std.vector_int>();
        Module1._Resize(ns, 5, &fill);
        // Assign overwrites all four old values and adds a fifth. Capacity again grows from 4 to
        // 6.
        Module1.Assign(n, ns);
        Assert.Equal(new[] { 6, 6, 6, 6, 6 }, new Span<int>((void*)F(n, 0), 5).ToArray());
        Assert.Equal(6, Cap(n, 4));
    }

    [Fact]
    public void StringVectorPushesCopiesPastCapacityAndReleasesThem()
    {
        std.vector_basic_string_char* v = Vec<std.vector_basic_string_char>();
        string[] texts = { "ab", "a string longer than sixteen", "cd", "another string of some length", "ef", "gh" };
        foreach (string text in texts)
        {
            Module1.push_back(v, NewString(text));
        }
        // Growing by half from capacity 1 gives capacities 1, 2, 3, 4 and 6, so the sixth push
        // fits without reallocating.
        Assert.Equal(6, Cap(v, 24));
        for (int i = 0; i < texts.Length; i++)
        {
            // Elements are contiguous 24-byte strings. Both the inline texts and the heap-held
            // texts longer than 16 chars must survive every relocation.
            std.basic_string_char* s = (std.basic_string_char*)(F(v, 0) + 24 * i);
            Assert.Equal(texts[i], new string(Module1.c_str(s), 0, F(s, 16)));
        }
        Module1.Destruct(v);
        Assert.Equal(new[] { 0, 0, 0 }, new[] { F(v, 0), F(v, 4), F(v, 8) });
    }

    [Fact]
    public void ReservesKeepTheElements()
    {
        nint[] vectors = { (nint)Vec<std.vector_Vec4i>(), (nint)Vec<std.vector_Point>(), (nint)Vec<std.vector_DMatch>() };
        foreach (nint v in vectors)
        {
            // Each vector gets 16 bytes holding 11 and 12 as its only content, with capacity equal
            // to size.
            int first = (int)Module1.@new(16);
            *(long*)first = 11;
            *(long*)(first + 8) = 12;
            *(int*)v = first;
            *(int*)(v + 4) = *(int*)(v + 8) = first + 16;
        }
        Module1.reserve((std.vector_Vec4i*)vectors[0], 3);
        Module1.reserve((std.vector_Point*)vectors[1], 3);
        Module1.reserve((std.vector_DMatch*)vectors[2], 3);
        // Reserving 3 elements gives 48 bytes for the 16-byte Vec4i and DMatch elements, and 24
        // bytes for the 8-byte Point elements.
        Assert.Equal(new[] { 48, 24, 48 }, Array.ConvertAll(vectors, v => *(int*)(v + 8) - *(int*)v));
        foreach (nint v in vectors)
        {
            int first = *(int*)v;
            // The size stays 16 bytes and both values are copied into the new storage unchanged.
            Assert.Equal(new long[] { 16, 11, 12 }, new[] { *(int*)(v + 4) - first, *(long*)first, *(long*)(first + 8) });
        }
    }

    [Fact]
    public void MatchResultsEmplaceSortMoveAndRelease()
    {
        std.vector_tuple_bc_double_ae* v = Vec<std.vector_tuple_bc_double_ae>();
        long* extra = stackalloc long[] { 21, 22 };
        double[] scores = { 0.2, 0.9, 0.5 };
        for (int i = 0; i < 3; i++)
        {
            long pos = i;
            double score = scores[i];
            // Each 40-byte element holds the position at offset 0, the two extra values at 8 and
            // 16, the score at 24, and bytes at 32 that stay zero.
            Module1.emplace_back(v, (cv.bc*)&pos, &score, (c.ae*)extra);
        }
        byte* first = (byte*)F(v, 0);
        Assert.Equal(new long[] { 2, 21, 22, 0 }, new[] { *(long*)(first + 80), *(long*)(first + 88), *(long*)(first + 96), *(long*)(first + 112) });
        Assert.Equal(0.5, *(double*)(first + 104));
        // Median-of-three orders by descending score: scores 0.2, 0.9, 0.5 become 0.9, 0.5, 0.2,
        // and positions 0, 1, 2 move with them to 1, 2, 0.
        Module1._Guess_median_unchecked((std.tuple_bc_double_ae*)first, (std.tuple_bc_double_ae*)(first + 40), (std.tuple_bc_double_ae*)(first + 80), default);
        Assert.Equal(new[] { 0.9, 0.5, 0.2 }, new[] { *(double*)(first + 24), *(double*)(first + 64), *(double*)(first + 104) });
        Assert.Equal(new long[] { 1, 2, 0 }, new[] { *(long*)first, *(long*)(first + 40), *(long*)(first + 80) });

        std.vector_tuple_bc_double_ae* w = Vec<std.vector_tuple_bc_double_ae>();
        // Move-assign takes over v's buffer and leaves v with a null first pointer.
        Module1._Move_assign(w, v, default);
        Assert.Equal(new[] { (int)first, 0 }, new[] { F(w, 0), F(v, 0) });
        Module1.Destruct(w);
        Assert.Equal(new[] { 0, 0, 0 }, new[] { F(w, 0), F(w, 4), F(w, 8) });
    }

    [Fact]
    public void PointsAppendElementsAreCheckedAndAGuardReleasesItsVector()
    {
        std.vector_bc* p = Vec<std.vector_bc>();
        for (long i = 0; i < 6; i++)
        {
            // Each point packs i in the high 32 bits and 10*i in the low 32 bits of one 8-byte
            // value.
            long point = i << 32 | i * 10;
            Module1.push_back(p, (cv.bc*)&point);
        }
        Assert.Equal(new[] { 6, 6 }, new[] { (F(p, 4) - F(p, 0)) / 8, Cap(p, 8) });
        Assert.Equal(new long[] { 0, 1L << 32 | 10, 5L << 32 | 50 }, new[] { *(long*)F(p, 0), *(long*)(F(p, 0) + 8), *(long*)(F(p, 0) + 40) });

        // Two 24-byte elements are set up by hand. at(1) is 24 bytes past the start, and at(2) is
        // past the size and throws.
        std.vector_eh* g = Vec<std.vector_eh>();
        *(int*)g = (int)Module1.@new(48);
        *(int*)((nint)g + 4) = *(int*)((nint)g + 8) = *(int*)g + 48;
        Assert.Equal(F(g, 0) + 24, (int)Module1.at(g, 1));
        Assert.Throws<ArgumentOutOfRangeException>(() => Module1.at(g, 2));

        std.vector_uchar* bytes = Vec<std.vector_uchar>();
        // _Buy_raw gives the vector storage for 10 bytes. Destroying a guard that holds the
        // vector's address frees that storage and nulls all three pointers.
        Module1._Buy_raw(bytes, 10);
        std._Tidy_guard_vector_uchar* guard = (std._Tidy_guard_vector_uchar*)Module1.GlobalAlloc(0x40, 4);
        *(int*)guard = (int)bytes;
        Module1.Destruct(guard);
        Assert.Equal(new[] { 0, 0, 0 }, new[] { F(bytes, 0), F(bytes, 4), F(bytes, 8) });
    }

    [Fact]
    public void DMatchPivotIsTheMedianOfThreeOrOfNineByDistance()
    {
        // Three 16-byte DMatches with an id at int 0 and a float distance at int 3 of each.
        int* three = (int*)Module1.GlobalAlloc(0x40, 48);
        three[0] = 10;
        three[4] = 11;
        three[8] = 12;
        *(float*)(three + 3) = 3;
        *(float*)(three + 7) = 1;
        *(float*)(three + 11) = 1;
        // Median-of-three sorts ascending by distance: 3, 1, 1 become 1, 1, 3, and the tied pair
        // keeps its order, ids 11 then 12.
        Module1._Guess_median_unchecked((cv.DMatch*)three, (cv.DMatch*)(three + 4), (cv.DMatch*)(three + 8), default);
        Assert.Equal(new[] { 11, 12, 10 }, new[] { three[0], three[4], three[8] });
        Assert.Equal(3f, *(float*)(three + 11));

        float* many = (float*)Module1.GlobalAlloc(0x40, 49 * 16);
        int[] at = { 0, 6, 12, 18, 24, 30, 36, 42, 48 };
        // Distances are set only at elements 0, 6, ..., 48, which are the nine samples taken
        // across this 49-element range.
        float[] distances = { 1, 2, 3, 7, 9, 8, 4, 6, 20 };
        for (int i = 0; i < at.Length; i++)
        {
            many[at[i] * 4 + 3] = distances[i];
        }
        Module1._Guess_median_unchecked((cv.DMatch*)many, (cv.DMatch*)(many + 96), (cv.DMatch*)(many + 192), default);
        // The triples (1,2,3), (7,9,8) and (4,6,20) have medians 2, 8 and 6, and the median of
        // those is 6. It ends in the middle element 24, whose distance is float 24*4+3 = 99.
        Assert.Equal(6, many[99]);
    }

    [Fact]
    public void PtrReleaseDropsUsesThenFreesTheControlBlock()
    {
        // A 52-byte block whose counts are at ints 1 and 2, starting at 2 and 1.
        int* rep = (int*)Module1.@new(52);
        rep[1] = 2;
        rep[2] = 1;
        cv.ck* ptr = (cv.ck*)Module1.GlobalAlloc(0x40, 8);
        *(int*)((nint)ptr + 4) = (int)rep;
        // The first release lowers int 1 to 1 and leaves int 2 alone. The second takes both to 0
        // and frees the block, so the next 52-byte allocation returns it.
        Module1.Destruct(ptr);
        Assert.Equal(new[] { 1, 1 }, new[] { rep[1], rep[2] });
        Module1.Destruct(ptr);
        Assert.Equal(new[] { 0, 0 }, new[] { rep[1], rep[2] });
        Assert.Equal((nint)rep, (nint)Module1.@new(52));
    }

    [Fact]
    public void RectSpansTwoCornersAndConstIteratorStepsToTheNextRow()
    {
        int* corners = (int*)Module1.GlobalAlloc(0x40, 16);
        corners[0] = 5;
        corners[1] = 2;
        corners[2] = 1;
        corners[3] = 7;
        int* rect = (int*)Module1.GlobalAlloc(0x40, 16);
        // Corners (5,2) and (1,7) give x = 1, y = 2, width 4 and height 5: the minimum corner plus
        // the absolute differences.
        Module1.Construct((cv.Rect*)rect, (cv.Point*)corners, (cv.Point*)(corners + 2));
        Assert.Equal(new[] { 1, 2, 4, 5 }, new Span<int>(rect, 4).ToArray());

        byte* pixels = (byte*)Module1.GlobalAlloc(0x40, 8);
        cv.Mat* mat = (cv.Mat*)Module1.GlobalAlloc(0x40, 56);
        // Wraps pixels as an 8-bit Mat that is 3 wide and 2 high, with rows 4 bytes apart.
        Assert.True(Module1.CV_Imgbuf2Mat_8U(pixels, 3, 2, 8, 4, mat, false));
        int data = (int)pixels;
        int* it = (int*)Module1.GlobalAlloc(0x40, 20);
        it[0] = (int)mat;
        it[1] = 1;
        it[2] = data + 2;
        it[3] = data;
        it[4] = data + 3;
        Module1.Increment((cv.MatConstIterator*)it);
        // The iterator sits on the last byte of row 0, data+2, in a row that ends at data+3.
        // Incrementing moves to row 1: the pointer and row start become data+4, and the row end
        // becomes data+7.
        Assert.Equal(new[] { data + 4, data + 4, data + 7 }, new[] { it[2], it[3], it[4] });
    }
}
