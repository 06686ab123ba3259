/*
 * Declares the native entry points this assembly calls: most come from avb32.dll, one from
 * afh32.dll and two string routines from Kernel32, alongside some shared static settings and two
 * string helpers. Every declaration uses stdcall, ANSI marshaling and SetLastError, and passes
 * each string as VBByRefStr, so the native side gets a writable ANSI buffer whose contents are
 * copied back into the managed variable after the call. AVBfiditem shows the usual data path: it
 * calls AVBfiditemstub with an upper-cased copy of the name and gets back a native string address
 * as an int. It then hands that address to AVBcs, which measures the string with lstrlen, copies
 * it into a space-filled buffer of that length with lstrcpy and trims the result.
 */
using System;
using Microsoft.VisualBasic;
using System.Runtime.InteropServices;

namespace VeltaRio.Common
{
    /// <summary>
    /// Has no access modifier, so the class is internal: its public members are reachable only from
    /// inside this assembly, and being static it cannot be instantiated.
    /// </summary>
    static class modAvb32
    {
        #region External Library Function Declarations

        /// <summary>
        /// Declared void, so nothing comes back through the return value; because SetLastError is
        /// true, Marshal.GetLastWin32Error read right after the call returns the last Win32 error
        /// the native code set on this thread.
        /// </summary>
        [DllImport("avb32.dll", ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, SetLastError = true)]
        static public extern void AVBautosecure(short AsNum);

        [DllImport("avb32.dll", ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, SetLastError = true)]
        static public extern short AVBbackspace(short FileNum);

        [DllImport("avb32.dll", ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, SetLastError = true)]
        static public extern short AVBclose(short FileNum);

        [DllImport("avb32.dll", ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, SetLastError = true)]
        static public extern short AVBcloseall(short Avbnum);

        [DllImport("avb32.dll", ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, SetLastError = true)]
        static public extern short AVBcopy(short FileNum1, short FileNum2);

        /// <summary>
        /// FidName is marshaled by reference, so the native code can write into it and the caller's
        /// variable is replaced with the buffer contents on return; AVBfiditem passes a local copy
        /// for this reason.
        /// </summary>
        [DllImport("avb32.dll", ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, SetLastError = true)]
        static public extern int AVBcopyfid([MarshalAs(UnmanagedType.VBByRefStr)] ref string FidName, short FileNum);

        /// <summary>
        /// Both Dstr and FidName are by-reference ANSI buffers, so the native side may write back
        /// into either one; pass copies if the caller's strings must stay unchanged.
        /// </summary>
        [DllImport("avb32.dll", ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, SetLastError = true)]
        static public extern void AVBcopyfput([MarshalAs(UnmanagedType.VBByRefStr)] ref string Dstr, [MarshalAs(UnmanagedType.VBByRefStr)] ref string FidName, short FileNum);

        [DllImport("avb32.dll", ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, SetLastError = true)]
        static public extern void AVBdatafree(short AVB);

        [DllImport("avb32.dll", ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, SetLastError = true)]
        static public extern int AVBdataget(short AVB, short Idx);

        /// <summary>
        /// S is marshaled by reference like every other string here, even though this entry point
        /// takes data in; callers still need an assignable variable rather than a literal.
        /// </summary>
        [DllImport("avb32.dll", ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, SetLastError = true)]
        static public extern void AVBdataput(short AVB, short Idx, [MarshalAs(UnmanagedType.VBByRefStr)] ref string S);

        [DllImport("avb32.dll", ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, SetLastError = true)]
        static public extern short AVBencrypt(short FileNum, [MarshalAs(UnmanagedType.VBByRefStr)] ref string Estr);

        [DllImport("avb32.dll", ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, SetLastError = true)]
        static public extern short AVBeof(short FileNum);

        [DllImport("avb32.dll", ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, SetLastError = true)]
        static public extern short AVBerr(short Avbnum);

        /// <summary>
        /// Here the field is chosen by the numeric Offset, whereas AVBfiditemstub and AVBfidoffset
        /// take a name; AVBfidoffset returns a short, which is the same type as this Offset
        /// parameter.
        /// </summary>
        [DllImport("avb32.dll", ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, SetLastError = true)]
        static public extern int AVBfid(short FileNum, short Offset, int Index);

        /// <summary>
        /// The int result is treated by AVBfiditem as the address of a null-terminated ANSI string
        /// and passed to AVBcs; because the address is carried in a 32-bit int, it fits only in a
        /// 32-bit process.
        /// </summary>
        [DllImport("avb32.dll", ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, SetLastError = true)]
        static public extern int AVBfiditemstub([MarshalAs(UnmanagedType.VBByRefStr)] ref string FidName, short FileNum, int Index);

        [DllImport("avb32.dll", ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, SetLastError = true)]
        static public extern short AVBfidoffset([MarshalAs(UnmanagedType.VBByRefStr)] ref string FidName, short FileNum);

        /// <summary>
        /// EntryPoint binds this managed name to the native export AVBfiletype, while ExactSpelling
        /// stops the runtime from also trying A or W suffixed names. A double array is blittable,
        /// so it is pinned and passed as a pointer to its first element, which means native writes
        /// land directly in the caller's array.
        /// </summary>
        [DllImport("avb32.dll", EntryPoint = "AVBfiletype", ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, SetLastError = true)]
        static public extern short AVBgetfiletype(short FileNum, double[] Nregs);

        [DllImport("avb32.dll", ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, SetLastError = true)]
        static public extern short AVBfirstrec(short FileNum, short KeyNum);

        /// <summary>
        /// Same data and Index/Modif arguments as AVBfput, except that the target field is
        /// identified by the numeric Offset instead of by FidName.
        /// </summary>
        [DllImport("avb32.dll", ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, SetLastError = true)]
        static public extern void AVBfoput([MarshalAs(UnmanagedType.VBByRefStr)] ref string Dstr, short Offset, short FileNum, int Index, short Modif);

        [DllImport("avb32.dll", ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, SetLastError = true)]
        static public extern void AVBfput([MarshalAs(UnmanagedType.VBByRefStr)] ref string Dstr, [MarshalAs(UnmanagedType.VBByRefStr)] ref string FidName, short FileNum, int Index, short Modif);

        [DllImport("avb32.dll", ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, SetLastError = true)]
        static public extern short AVBfree(short FileNum);

        /// <summary>
        /// With VBByRefStr, the buffer handed to native code is sized from the managed string's
        /// current length, so Dstr must already be long enough for what is read into it, which is
        /// why AVBcs pre-fills its buffer with Strings.Space.
        /// </summary>
        [DllImport("avb32.dll", ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, SetLastError = true)]
        static public extern short AVBget([MarshalAs(UnmanagedType.VBByRefStr)] ref string Dstr, short FileNum, short Length);

        [DllImport("avb32.dll", ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, SetLastError = true)]
        static public extern short AVBgetfiles(short Avbnum, [MarshalAs(UnmanagedType.VBByRefStr)] ref string Hstr);

        [DllImport("avb32.dll", ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, SetLastError = true)]
        static public extern short AVBhost(short Avbnum, [MarshalAs(UnmanagedType.VBByRefStr)] ref string Hstr);

        [DllImport("avb32.dll", ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, SetLastError = true)]
        static public extern short AVBinit(short Startup);

        [DllImport("avb32.dll", ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, SetLastError = true)]
        static public extern short AVBismemo(short FileNum);

        [DllImport("avb32.dll", ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, SetLastError = true)]
        static public extern short AVBisopen(short FileNum);

        [DllImport("avb32.dll", ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, SetLastError = true)]
        static public extern int AVBjdpack([MarshalAs(UnmanagedType.VBByRefStr)] ref string Dstr, short Prc);

        [DllImport("avb32.dll", ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, SetLastError = true)]
        static public extern int AVBjdunpack(int Pakd, short Prc);

        [DllImport("avb32.dll", ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, SetLastError = true)]
        static public extern short AVBkey(short FileNum, short KeyNum, short Desc);

        [DllImport("avb32.dll", ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, SetLastError = true)]
        static public extern short AVBlastrec(short FileNum, short KeyNum);

        [DllImport("avb32.dll", ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, SetLastError = true)]
        static public extern short AVBlretry(int Hret, int Rret);

        /// <summary>
        /// AVBmake, AVBopen and AVBopenmake share one parameter list, and all three name strings
        /// are passed by reference so each can be written back.
        /// </summary>
        [DllImport("avb32.dll", ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, SetLastError = true)]
        static public extern short AVBmake([MarshalAs(UnmanagedType.VBByRefStr)] ref string dname, [MarshalAs(UnmanagedType.VBByRefStr)] ref string fname, [MarshalAs(UnmanagedType.VBByRefStr)] ref string iname, short FileNum, short Mode, short flags);

        [DllImport("avb32.dll", ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, SetLastError = true)]
        static public extern short AVBnextrec(short FileNum, short KeyNum);

        [DllImport("avb32.dll", ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, SetLastError = true)]
        static public extern short AVBopen([MarshalAs(UnmanagedType.VBByRefStr)] ref string dname, [MarshalAs(UnmanagedType.VBByRefStr)] ref string fname, [MarshalAs(UnmanagedType.VBByRefStr)] ref string iname, short FileNum, short Mode, short flags);

        [DllImport("avb32.dll", ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, SetLastError = true)]
        static public extern short AVBopenmake([MarshalAs(UnmanagedType.VBByRefStr)] ref string dname, [MarshalAs(UnmanagedType.VBByRefStr)] ref string fname, [MarshalAs(UnmanagedType.VBByRefStr)] ref string iname, short FileNum, short Mode, short flags);

        /// <summary>
        /// Pstr and Thread are both writable buffers; KeyNum and flags are plain 16-bit values
        /// passed by value.
        /// </summary>
        [DllImport("avb32.dll", ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, SetLastError = true)]
        static public extern short AVBposn(short FileNum, [MarshalAs(UnmanagedType.VBByRefStr)] ref string Pstr, short KeyNum, [MarshalAs(UnmanagedType.VBByRefStr)] ref string Thread, short flags);

        [DllImport("avb32.dll", ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, SetLastError = true)]
        static public extern short AVBprevrec(short FileNum, short KeyNum);

        [DllImport("avb32.dll", ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, SetLastError = true)]
        static public extern short AVBput([MarshalAs(UnmanagedType.VBByRefStr)] ref string Dstr, short FileNum, short Length);

        [DllImport("avb32.dll", ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, SetLastError = true)]
        static public extern short AVBputfiles(short Avbnum);

        [DllImport("avb32.dll", ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, SetLastError = true)]
        static public extern short AVBputnull(short FileNum);

        [DllImport("avb32.dll", ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, SetLastError = true)]
        static public extern short AVBputtab(short FileNum, short Tabval);

        [DllImport("avb32.dll", ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, SetLastError = true)]
        static public extern short AVBrclear(short FileNum);

        [DllImport("avb32.dll", ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, SetLastError = true)]
        static public extern short AVBread(short FileNum, short flags);

        [DllImport("avb32.dll", ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, SetLastError = true)]
        static public extern short AVBrestart(short FileNum, short Dptr);

        [DllImport("avb32.dll", ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, SetLastError = true)]
        static public extern short AVBrlock(short FileNum);

        [DllImport("avb32.dll", ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, SetLastError = true)]
        static public extern short AVBrsear(short FileNum, [MarshalAs(UnmanagedType.VBByRefStr)] ref string Dstr, short Nocase);

        [DllImport("avb32.dll", ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, SetLastError = true)]
        static public extern short AVBrunlock(short FileNum);

        [DllImport("avb32.dll", ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, SetLastError = true)]
        static public extern short AVBsecure(short FileNum);

        /// <summary>
        /// Takes the same dname/fname/iname/FileNum/Mode/flags arguments as AVBopen, adding a
        /// by-reference KEY string and a Tmpnew short at the end.
        /// </summary>
        [DllImport("avb32.dll", ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, SetLastError = true)]
        static public extern short AVBtmpidx([MarshalAs(UnmanagedType.VBByRefStr)] ref string dname, [MarshalAs(UnmanagedType.VBByRefStr)] ref string fname, [MarshalAs(UnmanagedType.VBByRefStr)] ref string iname, short FileNum, short Mode, short flags, [MarshalAs(UnmanagedType.VBByRefStr)] ref string KEY, short Tmpnew);

        [DllImport("avb32.dll", ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, SetLastError = true)]
        static public extern short AVBtmpread(short FileNum);

        [DllImport("avb32.dll", ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, SetLastError = true)]
        static public extern short AVBtmpwrite(short FileNum);

        [DllImport("avb32.dll", ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, SetLastError = true)]
        static public extern short AVBwrite(short FileNum, short Lfs, short flags);

        /// <summary>
        /// This entry point and the ones through AVBunedit take only by-reference strings plus
        /// optional short arguments and return an int; how those ints are used is not handled
        /// inside this class.
        /// </summary>
        [DllImport("avb32.dll", ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, SetLastError = true)]
        static public extern int AVBcenter([MarshalAs(UnmanagedType.VBByRefStr)] ref string Lstr, [MarshalAs(UnmanagedType.VBByRefStr)] ref string Fl);

        [DllImport("avb32.dll", ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, SetLastError = true)]
        static public extern int AVBdateform([MarshalAs(UnmanagedType.VBByRefStr)] ref string Df);

        [DllImport("avb32.dll", ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, SetLastError = true)]
        static public extern int AVBedit([MarshalAs(UnmanagedType.VBByRefStr)] ref string num, [MarshalAs(UnmanagedType.VBByRefStr)] ref string Ustr, [MarshalAs(UnmanagedType.VBByRefStr)] ref string Curr);

        [DllImport("avb32.dll", ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, SetLastError = true)]
        static public extern int AVBfselect([MarshalAs(UnmanagedType.VBByRefStr)] ref string Path, [MarshalAs(UnmanagedType.VBByRefStr)] ref string Pattern, [MarshalAs(UnmanagedType.VBByRefStr)] ref string title);

        [DllImport("avb32.dll", ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, SetLastError = true)]
        static public extern int AVBicase([MarshalAs(UnmanagedType.VBByRefStr)] ref string Istr);

        [DllImport("avb32.dll", ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, SetLastError = true)]
        static public extern int AVBljust([MarshalAs(UnmanagedType.VBByRefStr)] ref string Lstr, [MarshalAs(UnmanagedType.VBByRefStr)] ref string Fl);

        [DllImport("avb32.dll", ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, SetLastError = true)]
        static public extern int AVBpicture([MarshalAs(UnmanagedType.VBByRefStr)] ref string src, [MarshalAs(UnmanagedType.VBByRefStr)] ref string Ustr, short Rjust);

        [DllImport("avb32.dll", ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, SetLastError = true)]
        static public extern int AVBrjust([MarshalAs(UnmanagedType.VBByRefStr)] ref string Lstr, [MarshalAs(UnmanagedType.VBByRefStr)] ref string Fl);

        [DllImport("avb32.dll", ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, SetLastError = true)]
        static public extern int AVBroundstub([MarshalAs(UnmanagedType.VBByRefStr)] ref string num, short Rby);

        [DllImport("avb32.dll", ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, SetLastError = true)]
        static public extern int AVBunedit([MarshalAs(UnmanagedType.VBByRefStr)] ref string Dstr);

        /// <summary>
        /// Takes no arguments; the short result comes straight from the native return register.
        /// </summary>
        [DllImport("avb32.dll", ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, SetLastError = true)]
        static public extern short AVBimpages();

        [DllImport("avb32.dll", ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, SetLastError = true)]
        static public extern int AVBcopyfrom(int num);

        /// <summary>
        /// The only import from afh32.dll, a separate library that is loaded on its first call
        /// independently of avb32.dll; all five strings, including LOGFILE, are by-reference
        /// buffers.
        /// </summary>
        [DllImport("afh32.dll", ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, SetLastError = true)]
        static public extern short filemaint(short op, [MarshalAs(UnmanagedType.VBByRefStr)] ref string dname, [MarshalAs(UnmanagedType.VBByRefStr)] ref string fname, [MarshalAs(UnmanagedType.VBByRefStr)] ref string iname, [MarshalAs(UnmanagedType.VBByRefStr)] ref string title, short flags, [MarshalAs(UnmanagedType.VBByRefStr)] ref string LOGFILE);

        /// <summary>
        /// Copies the null-terminated ANSI string at address Str2 into the marshaled Str1 buffer,
        /// and that buffer is then copied back into the managed string; Str1 must already be at
        /// least as long as the source, as AVBcs ensures.
        /// </summary>
        [DllImport("Kernel32", ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, SetLastError = true)]
        static public extern int lstrcpy([MarshalAs(UnmanagedType.VBByRefStr)] ref string Str1, int Str2);

        /// <summary>
        /// Returns the character count of the ANSI string at the given address, not counting the
        /// terminator, read here as a 16-bit value.
        /// </summary>
        [DllImport("Kernel32", ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi, SetLastError = true)]
        static public extern short lstrlen(int Str1);

        #endregion

        #region Public variables

        /// <summary>
        /// Public mutable statics, so every caller in the assembly sees and changes the same
        /// process-wide values; the defaults below hold until some code assigns them.
        /// </summary>
        public static int mAVB = 0;
        public static string mAVBdf = "";
        /// <summary>
        /// A byte, so this field holds only 0 to 255.
        /// </summary>
        public static byte mAVBCnt = 0;
        public static string mWindowName = "";
        /// <summary>
        /// Defaults to a fixed absolute path on drive C, which applies unless it is reassigned
        /// before use.
        /// </summary>
        public static string mLogFile = "C:\\ASIP\\LOGS\\APGF.LOG";
        /// <summary>
        /// Defaults to NONE from the APGLOGLEVEL enumeration.
        /// </summary>
        public static Veltario.APG.Framework.APG.APGLOGLEVEL mLogLevel = Veltario.APG.Framework.APG.APGLOGLEVEL.NONE;

        #endregion

        #region Public Methods

        /// <summary>
        /// A null FidName throws NullReferenceException at ToUpper before any native call is made.
        /// ToUpper uses the current culture, so the name the native side sees can vary with culture
        /// for letters outside ASCII.
        /// </summary>
        public static string AVBfiditem(string FidName, short FileNum, int Index)
        {
            // just returns a fid item rather than copying to a variable

            string NewFidName = FidName.ToUpper();
            // NewFidName is a separate variable, so anything the native side writes back into the
            // by-reference buffer changes only this copy and never the caller's FidName.
            int iptr = modAvb32.AVBfiditemstub(ref NewFidName, FileNum, Index);
            // The native string at iptr is copied into a new managed string, so the returned value
            // does not depend on that native memory once this call returns.
            return AVBcs(iptr);
        }

        // convert pointer to a string

        public static string AVBcs(int Ptr)
        {
            // The length is measured first because the VBByRefStr buffer used by lstrcpy is sized
            // from the managed string, so the buffer must be created at that exact length before
            // the copy.
            short plen = modAvb32.lstrlen(Ptr);
            // A string of plen spaces serves as the writable buffer; for a native "ABC", plen is 3
            // and the buffer starts as three spaces.
            string pString = Strings.Space((int)plen);
            // The return value, which is the destination address, is ignored; the copied text
            // arrives through pString, so in the example the buffer becomes "ABC".
            modAvb32.lstrcpy(ref pString, Ptr);
            // Left keeps only the first plen characters, so anything past the measured length is
            // dropped; with plen 0 the result is an empty string.
            return Strings.Left(pString, plen);
        }

        #endregion

    }
}
