/*
 * Declares the kinds of RTF source and the managed layouts of the two rich edit format structures.
 * Field order, types and marshalling attributes must stay as they are, because the native side
 * reads the bytes by position. Before a call, cbSize must be set to Marshal.SizeOf of the struct.
 */
using System.Runtime.InteropServices;

namespace RTF
{
    /// <summary>Where an RTF file came from, read from its generator group.</summary>
    public enum RTFTYPE
    {
        none,
        msword,
        belrafen,
        richedit,
        libreoffice
    }

    /// <summary>The Win32 CHARFORMAT2W structure of EM_GETCHARFORMAT and EM_SETCHARFORMAT (116 bytes).</summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct CHARFORMAT2
    {
        /// <summary>
        /// Must equal the marshalled size of the struct, or the control rejects the call.
        /// </summary>
        public int cbSize;
        public int dwMask;
        public int dwEffects;
        public int yHeight;
        public int yOffset;
        public int crTextColor;
        public byte bCharSet;
        public byte bPitchAndFamily;
        /// <summary>
        /// 32 UTF-16 characters inline, because of CharSet.Unicode; ByValTStr keeps room for the
        /// terminating null, so at most 31 characters come through.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string szFaceName;
        /// <summary>
        /// From here on are the fields added beyond the plain CHARFORMAT; the control reads them
        /// only for the dwMask bits that name them.
        /// </summary>
        public short wWeight;
        public short sSpacing;
        public int crBackColor;
        public int lcid;
        public int dwReserved;
        public short sStyle;
        public short wKerning;
        public byte bUnderlineType;
        public byte bAnimation;
        public byte bRevAuthor;
        public byte bUnderlineColor;
    }

    /// <summary>The Win32 PARAFORMAT2 structure of EM_GETPARAFORMAT and EM_SETPARAFORMAT (188 bytes).</summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct PARAFORMAT2
    {
        public int cbSize;
        public int dwMask;
        public short wNumbering;
        public short wEffects;
        public int dxStartIndent;
        public int dxRightIndent;
        public int dxOffset;
        public short wAlignment;
        public short cTabCount;
        /// <summary>
        /// Give it 32 entries before marshalling; cTabCount tells how many are in use.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public int[] rgxTabs;
        public int dySpaceBefore;
        public int dySpaceAfter;
        public int dyLineSpacing;
        public short sStyle;
        /// <summary>
        /// Decides how dyLineSpacing is read.
        /// </summary>
        public byte bLineSpacingRule;
        public byte bOutlineLevel;
        public short wShadingWeight;
        public short wShadingStyle;
        public short wNumberingStart;
        public short wNumberingStyle;
        public short wNumberingTab;
        public short wBorderSpace;
        public short wBorderWidth;
        public short wBorders;
    }
}
