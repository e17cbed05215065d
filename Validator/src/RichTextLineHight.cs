/*
 * Sets the line spacing of the selected paragraphs of a RichTextBox by filling a PARAFORMAT2
 * structure and sending it to the control's window handle with EM_SETPARAFORMAT. Where user32 or
 * its SendMessage entry cannot be found, the exceptions are swallowed and the spacing stays as it
 * was.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Validator
{
    /// <summary>
    /// RichTextBox 行距設定(EM_SETPARAFORMAT，PARAFORMAT2 的 dyLineSpacing，單位 twip)
    /// </summary>
    public class RichTextLineHight
    {
        private const int EM_SETPARAFORMAT = 0x447;
        private const int SCF_SELECTION = 1;
        private const int PFM_LINESPACING = 0x100;

        /// <summary>
        /// Sequential layout keeps the fields in the Win32 PARAFORMAT2 order; rgxTabs must stay a
        /// 32-element array, or cbSize and every later field offset would shift.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct PARAFORMAT2
        {
            public int cbSize;
            public uint dwMask;
            public short wNumbering;
            public short wReserved;
            public int dxStartIndent;
            public int dxRightIndent;
            public int dxOffset;
            public short wAlignment;
            public short cTabCount;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            public int[] rgxTabs;
            public int dySpaceBefore;
            public int dySpaceAfter;
            public int dyLineSpacing;
            public short sStyle;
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

        [DllImport("user32.dll")]
        private static extern IntPtr SendMessage(IntPtr hWnd, int msg, int wParam, ref PARAFORMAT2 lParam);

        /// <summary>
        /// 設定行高(點)；rule 4 = dyLineSpacing 為確切行高
        /// </summary>
        public void SetLineSpace(RichTextBox ctl, int dyLineSpacing)
        {
            PARAFORMAT2 fmt = new PARAFORMAT2();
            // cbSize tells the control which structure version it receives, so it must be set
            // before the message is sent.
            fmt.cbSize = Marshal.SizeOf(fmt);
            fmt.bLineSpacingRule = 4;
            // Points times 20 gives twips: 12 points becomes 240 twips, which rule 4 reads as the
            // exact line height.
            fmt.dyLineSpacing = dyLineSpacing * 20;
            // Only the line-spacing fields are applied; every other member stays zero and is
            // ignored because the mask leaves it out.
            fmt.dwMask = PFM_LINESPACING;
            try
            {
                // EM_SETPARAFORMAT formats the paragraphs of the current selection, so the caller
                // must select the text first.
                SendMessage(ctl.Handle, EM_SETPARAFORMAT, SCF_SELECTION, ref fmt);
            }
            catch (DllNotFoundException)
            {
                // 非 Windows(無 user32)時維持預設行距
            }
            catch (EntryPointNotFoundException)
            {
            }
        }
    }
}
