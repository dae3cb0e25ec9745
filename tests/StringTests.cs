/*
 * Tests Module1's narrow and wide string routines on 24-byte strings. Text up to capacity 15 sits
 * inline at offset 0, otherwise a heap pointer does; the length is at int 4 and the capacity at
 * int 5. Str builds each string through _Tidy_init then Assign, so later calls act on strings the
 * module set up itself. Checks cover heap growth and reuse, copying, pair assignment and swap,
 * wide find, stream output, put-back, digit formatting and the freeing of large aligned buffers.
 */
using System;
using System.IO;
using ASD_CPP2C;

public unsafe class StringTests
{
    static sbyte* C(string s)
    {
        // The zeroed allocation supplies the terminating null byte.
        sbyte* p = (sbyte*)Module1.GlobalAlloc(0x40, (uint)s.Length + 1);
        for (int i = 0; i < s.Length; i++) p[i] = (sbyte)s[i];
        return p;
    }

    static std.basic_string_char* Str(string s, uint bytes = 24)
    {
        std.basic_string_char* p = (std.basic_string_char*)Module1.GlobalAlloc(0x40, bytes);
        Module1._Tidy_init(p);
        return Module1.Assign(p, C(s));
    }

    static std.basic_string_wchar_t* Wide(string s)
    {
        std.basic_string_wchar_t* w = (std.basic_string_wchar_t*)Module1.GlobalAlloc(0x40, 24);
        // Copies the text inline into at most 16 bytes, eight wide chars, and sets the capacity to
        // 7.
        fixed (char* t = s) Buffer.MemoryCopy(t, w, 16, s.Length * 2);
        ((int*)w)[4] = s.Length;
        ((int*)w)[5] = 7;
        return w;
    }

    static int Cap(void* s) => ((int*)s)[5];
    static string Text(void* s) => new string(Module1.c_str((std.basic_string_char*)s), 0, ((int*)s)[4]);
    /// <summary>
    /// Pair objects keep their double at byte 24, right after the 24-byte string.
    /// </summary>
    static double Score(void* p) => *(double*)((byte*)p + 24);

    [Fact]
    public void CStringAssignMovesToTheHeapAndKeepsItForShortText()
    {
        std.basic_string_char* s = Str("abc");
        // Three chars stay inline, so c_str is the string's own address.
        Assert.Equal((nint)s, (nint)Module1.c_str(s));
        Assert.True(Module1.IsEqual(s, C("abc")));
        Assert.False(Module1._Equal(s, C("ab")));
        Assert.False(Module1._Equal(s, C("abd")));
        Module1.Assign(s, C(new string('x', 20)));
        sbyte* heap = Module1.c_str(s);
        Assert.NotEqual((nint)s, (nint)heap);
        // Twenty chars move to a heap buffer with capacity 20|15 = 31.
        Assert.Equal(31, Cap(s));
        Module1.Assign(s, C("hi"));
        // Shorter text reuses the existing heap buffer instead of going back inline.
        Assert.Equal((nint)heap, (nint)Module1.c_str(s));
        Assert.True(Module1._Equal(s, C("hi")));
        Module1._Tidy_deallocate(s);
        // _Tidy_deallocate returns the string to the empty inline form with capacity 15.
        Assert.Equal(15, Cap(s));
        Assert.True(Module1._Equal(s, C("")));
    }

    [Fact]
    public void StringCopiesAndPairsAssignAndSwap()
    {
        string l = new string('L', 40);
        std.basic_string_char* a = Str("short"), b = Str(l), c = Str("");
        Module1.Assign(c, a);
        Assert.Equal("short", Text(c));
        Module1.Assign(c, b);
        Assert.Equal(l, Text(c));
        // Copying 40 chars into capacity 15 gives 40|15 = 47 in a buffer separate from b's.
        Assert.Equal(47, Cap(c));
        Assert.NotEqual((nint)Module1.c_str(b), (nint)Module1.c_str(c));
        Module1.Assign(c, c);
        Assert.Equal(l, Text(c));

        // Allocating 32 bytes leaves room for the double at byte 24.
        std.tuple_double_basic_string_char* p = (std.tuple_double_basic_string_char*)Str("one", 32), q = (std.tuple_double_basic_string_char*)Str("two", 32);
        *(double*)((byte*)q + 24) = 2;
        Module1.Assign(p, q);
        Assert.Equal("two", Text(p));
        Assert.Equal(2, Score(p));
        // Only q's string is assigned from b; its score is then set separately.
        Module1.Assign((std.tuple_basic_string_char*)q, (std.tuple_basic_string_char*)b);
        *(double*)((byte*)q + 24) = 5;
        // Swap exchanges both the strings and the scores.
        Module1.swap(p, q);
        Assert.Equal(l, Text(p));
        Assert.Equal(5, Score(p));
        Assert.Equal("two", Text(q));
        Assert.Equal(2, Score(q));
    }

    [Fact]
    public void WideFindLooksAtAndAfterTheOffset()
    {
        std.basic_string_wchar_t* w = Wide("abcabc");
        fixed (char* bc = "bc", cb = "cb", none = "")
        {
            // find returns the first match at or after the offset, or uint.MaxValue when there is
            // none. An empty needle matches at offset 6, the end, but not at offset 7.
            Assert.Equal(1u, Module1.find(w, bc, 1));
            Assert.Equal(4u, Module1.find(w, bc, 2));
            Assert.Equal(uint.MaxValue, Module1.find(w, bc, 5));
            Assert.Equal(uint.MaxValue, Module1.find(w, cb, 0));
            Assert.Equal(6u, Module1.find(w, none, 6));
            Assert.Equal(uint.MaxValue, Module1.find(w, none, 7));
        }
    }

    [Fact]
    public void StreamsWriteStringAndWideStringToTheFile()
    {
        string path = Path.GetTempFileName();
        using (var h = File.OpenHandle(path, FileMode.Create, FileAccess.Write))
        {
            // The stream object here holds only a file handle at int 0, and both Insert calls
            // write to that file.
            int* os = (int*)Module1.GlobalAlloc(0x40, 4);
            *os = (int)h.DangerousGetHandle();
            Module1.Insert((std.basic_ostream_char*)os, Str("a string of 20 bytes"));
            Module1.Insert((std.basic_ostream_wchar_t*)os, Wide("+wide"));
        }
        Assert.Equal("a string of 20 bytes+wide", File.ReadAllText(path));
        File.Delete(path);
    }

    [Fact]
    public void PutBackStepsBackOrWritesOnlyWhereAllowed()
    {
        int* sb = (int*)Module1.GlobalAlloc(0x40, 64);
        sbyte* buf = C("abc");
        // Ints 3, 7 and 11 point at ints 1, 5 and 9, which hold the buffer start, the current
        // position and a count.
        sb[3] = (int)(sb + 1);
        sb[7] = (int)(sb + 5);
        sb[11] = (int)(sb + 9);
        sb[1] = (int)buf;
        sb[5] = (int)(buf + 2);
        sb[9] = 1;
        std.basic_stringbuf_char* da = (std.basic_stringbuf_char*)sb;
        // Putting back -1 steps the position back one to buf+1, raises the count to 2 and returns
        // 0.
        Assert.Equal(0, Module1.pbackfail(da, -1));
        Assert.Equal((int)(buf + 1), sb[5]);
        Assert.Equal(2, sb[9]);
        // 'a' matches buf[0], so the position steps to the start; a second 'a' has no room and
        // fails with -1.
        Assert.Equal('a', Module1.pbackfail(da, 'a'));
        Assert.Equal(-1, Module1.pbackfail(da, 'a'));
        sb[5] = (int)(buf + 2);
        // With 2 at int 15, writing a char that differs from the one before is refused; with 0
        // there, 'z' overwrites the 'b'.
        sb[15] = 2;
        Assert.Equal(-1, Module1.pbackfail(da, 'z'));
        sb[15] = 0;
        Assert.Equal('z', Module1.pbackfail(da, 'z'));
        Assert.Equal("azc", new string(buf));
        Assert.Equal(new[] { 0, 6, 30 }, new[] { Module1._Getstate(3), Module1._Getstate(0), Module1._Getstate(12) });
    }

    [Fact]
    public void DigitsAreWrittenBeforeTheEnd()
    {
        sbyte* end = (sbyte*)Module1.GlobalAlloc(0x40, 24) + 24;
        foreach (ulong v in new ulong[] { 0, 4294967295, 12345678901 })
        {
            // Digits are written backwards, ending just before end, and the returned pointer is
            // the first digit. The values include 0 and a number wider than 32 bits.
            sbyte* first = Module1._UIntegral_to_buff(end, v);
            Assert.Equal(v.ToString(), new string(first, 0, (int)(end - first)));
        }
    }

    [Fact]
    public void AssignGrowsByHalfAndBuffersAreFreedByTheirSize()
    {
        std.basic_string_char* s = Str(new string('a', 40));
        Module1.Assign(s, C(new string('b', 48)));
        // Assigning 48 chars into capacity 47 grows by half, 47 + 23 = 70, which is more than
        // 48|15 = 63.
        Assert.Equal(70, Cap(s));
        Assert.Equal(new string('b', 48), Text(s));
        nint small = (nint)Module1.c_str(s);
        // A length of 2^31 throws instead of allocating.
        Assert.Throws<ArgumentOutOfRangeException>(() => Module1.assign(s, null, 0x80000000u));
        Module1._Tidy_deallocate(s);
        // The 71-byte buffer (capacity 70 plus the terminator) is freed, so the next 71-byte
        // allocation returns it.
        Assert.Equal(small, (nint)Module1.@new(71));

        string text = new string('c', 5000);
        std.basic_string_char* big = Str(text), copy = Str("");
        sbyte* data = Module1.c_str(big);
        // A 5000-char buffer is 32-byte aligned.
        Assert.Equal(0, (nint)data % 32);
        Module1.Assign(copy, big);
        // The copy's capacity is 5000|15 = 5007.
        Assert.Equal(5007, Cap(copy));
        Assert.Equal(text, Text(copy));
        // The raw block address sits in the int just before the aligned data. After deallocation
        // the length is 0, and a 5043-byte allocation gets that raw block back.
        int raw = ((int*)data)[-1];
        Module1._Tidy_deallocate(big);
        Assert.Equal(0, ((int*)big)[4]);
        Assert.Equal(raw, (int)Module1.@new(5043));
    }
}
