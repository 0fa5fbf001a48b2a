/*
 * Helpers that build ESC/POS printer output through a BinaryWriter, plus an enum description
 * lookup and sign tests on numbers. Each printer helper appends raw command bytes (ESC is 0x1B)
 * and text to the writer's stream, and nothing here flushes the writer. Print mode and alignment
 * commands stay in effect on the printer until another command replaces them, so the order of
 * calls decides how later text looks. Char and text writes go through the writer's encoding, so
 * the text bytes depend on how the BinaryWriter was created.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.IO;
using Xamarin.Forms;
using System.ComponentModel.DataAnnotations;
using System.Reflection;

namespace POSCrossApp.Extensions
{
    /// <summary>
    /// Plain holder pairing a set of dot bits with a height and width; it has no logic of its own.
    /// </summary>
    public class BitmapData
    {
        public BitArray Dots { get; set; }
        public int Height { get; set; }
        public int Width { get; set; }
    }

    public static class BinaryWriterExtension
    {
        /// <summary>
        /// ESC ! takes one mode byte that replaces the whole print mode, so 0x20 here also clears
        /// any emphasis or double height left by an earlier call, and the mode stays set after the
        /// line feed.
        /// </summary>
        public static void Enlarged(this BinaryWriter bw, string text)
        {
            bw.Write('\x1B');
            bw.Write((byte)0x21);
            bw.Write((byte)0x20);    // double width
            bw.Write((text ?? "").ToCharArray());
            bw.Write('\x0A');          // line feed
        }
        /// <summary>
        /// Sets the mode byte to 8 alone, dropping any double size, and writes no line feed, so
        /// following text stays on the same line in the same mode.
        /// </summary>
        public static void High(this BinaryWriter bw, string text)
        {
            bw.Write('\x1B');
            bw.Write((byte)0x21);
            bw.Write((byte)8);    // emphasized
            bw.Write((text ?? "").ToCharArray());
        }
        /// <summary>
        /// 0x10 + 0x20 = 0x30, setting both size bits in one mode byte.
        /// </summary>
        public static void LargeText(this BinaryWriter bw, string text)
        {
            bw.Write('\x1B');
            bw.Write((byte)0x21);
            bw.Write((byte)(0x10 + 0x20)); // double height + double width
            bw.Write((text ?? "").ToCharArray());
            bw.Write('\x0A');          // line feed
        }

        public static void Bold(this BinaryWriter bw, string text)
        {
            bw.Write('\x1B');
            bw.Write((byte)0x21);
            bw.Write((byte)8);    // emphasized
            bw.Write((text ?? "").ToCharArray());
        }

        /// <summary>
        /// Clears any mode and alignment left by earlier commands; writing it first makes the
        /// output independent of what was printed before.
        /// </summary>
        public static void Init(this BinaryWriter bw)
        {
            bw.Write('\x1B');
            bw.Write('@');  // reset line spacing, all default values
        }

        /// <summary>
        /// Always writes one line feed, then uses ESC d for the rest: lines = 3 gives LF plus ESC d
        /// 2, three lines in total, while lines of 0 or less give only the single LF.
        /// </summary>
        public static void FeedLines(this BinaryWriter bw, int lines)
        {
            bw.Write('\x0A');          // line feed
            if (lines > 0)
            {
                bw.Write('\x1B');
                bw.Write('d');
                bw.Write((byte)(lines - 1));
            }
        }

        /// <summary>
        /// 48, 49 and 50 are the character codes of '0', '1' and '2'; alignment takes effect at the
        /// start of a line, so set it before the text.
        /// </summary>
        public static void center(this BinaryWriter bw)
        {
            bw.Write('\x1B');
            bw.Write('a');
            bw.Write((byte)49);
        }

        public static void Left(this BinaryWriter bw)
        {
            bw.Write('\x1B');
            bw.Write('a');
            bw.Write((byte)48);
        }
        public static void Right(this BinaryWriter bw)
        {
            bw.Write('\x1B');
            bw.Write('a');
            bw.Write((byte)50);
        }

        /// <summary>
        /// Traced: LF, ESC d 0, center, LF, ESC d 0, LF, giving three line feeds and leaving
        /// alignment centered for whatever follows.
        /// </summary>
        public static void Finish(this BinaryWriter bw)
        {
            FeedLines(bw, 1);
            bw.center();
            FeedLines(bw, 1);
            bw.Write('\x0A');          // line feed
        }
        /// <summary>
        /// Mode byte 0x01 selects font B and also clears the emphasis and size bits.
        /// </summary>
        public static void NormalFont(this BinaryWriter bw, string text, bool line = true)
        {
            bw.Write('\x1B');
            bw.Write((byte)0x21);
            bw.Write((byte)(0x01)); // select font B
            bw.Write((text ?? "").ToCharArray());
        }
        public static void LargeFontBold(this BinaryWriter bw, string text, bool line = true)
        {
            bw.Write('\x1B');
            bw.Write((byte)0x21);
            bw.Write((byte)(8)); // emphasized
            bw.Write((text ?? "").ToCharArray());
        }
        /// <summary>
        /// Uses ESC E on and off around the text instead of the mode byte, so the font and size set
        /// by ESC ! are kept and emphasis does not carry over to later text.
        /// </summary>
        public static void NormalFontBold(this BinaryWriter bw, string text, bool line = true)
        {
            bw.EmphasizeOn();
            bw.Write((text ?? "").ToCharArray());
            bw.EmphasizeOff();
        }



        #region ESC/POS Code
        /// <summary>
        /// ESC D followed by tab stop columns and a closing zero; later tab characters in the text
        /// jump to these columns.
        /// </summary>
        public static void SetHorizontalTabs(this BinaryWriter bw)
        {
            byte[] command = new byte[8];
            command[0] = 27;
            command[1] = 68;
            command[2] = 16;
            command[3] = 21;
            command[4] = 24;
            command[5] = 35;
            command[6] = 48;
            command[7] = 0;
            bw.Write(command);
        }
        /// <summary>
        /// Only the first tab stop is set; bytes 3 to 6 stay zero from the array's default, and a
        /// zero ends the tab list.
        /// </summary>
        public static void SetHorizontalTabs1(this BinaryWriter bw)
        {
            byte[] command = new byte[8];
            command[0] = 27;
            command[1] = 68;
            command[2] = 7;
            command[7] = 0;
            bw.Write(command);
        }
        /// <summary>
        /// Emphasis stays on until EmphasizeOff or a new ESC ! mode byte.
        /// </summary>
        public static void EmphasizeOn(this BinaryWriter bw)
        {
            byte[] command = new byte[3];
            command[0] = 27;
            command[1] = 69;
            command[2] = 1;
            bw.Write(command);
        }
        public static void PageMode(this BinaryWriter bw)
        {
            byte[] command = new byte[3];
            command[0] = 27;
            command[1] = 76;
            bw.Write(command);
        }
        /// <summary>
        /// GS ! with 0 sets normal character width and height.
        /// </summary>
        public static void FontSizeWidth(this BinaryWriter bw)
        {
            byte[] command = new byte[3];
            command[0] = 29;
            command[1] = 33;
            command[2] = 0;
            bw.Write(command);
        }
        public static void PrintArea(this BinaryWriter bw)
        {
            byte[] command = new byte[4];
            command[0] = 29;
            command[1] = 87;
            command[2] = 0;
            command[3] = 0;
            bw.Write(command);
        }
        public static void EmphasizeOff(this BinaryWriter bw)
        {
            byte[] command = new byte[3];
            command[0] = 27;
            command[1] = 69;
            command[2] = 0;
            bw.Write(command);
        }

        #endregion
    }

    public static class EnumExtention
    {
        /// <summary>
        /// Finds the enum member field by the value's name and returns its Description attribute
        /// text, or the name itself when there is none; the value must name a declared member,
        /// since otherwise GetField returns null and the attribute lookup throws.
        /// </summary>
        public static string ToDescription(this Enum value)
        {
            var attribute = Attribute.GetCustomAttribute(
                value.GetType().GetField(value.ToString()),
                typeof(DescriptionAttribute)) as DescriptionAttribute;
            return attribute != null ? attribute.Description : value.ToString();
        }
    }

    /// <summary>
    /// For a double NaN all three tests return false, and -0.0 counts as zero because -0.0 == 0 is
    /// true.
    /// </summary>
    public static class NumberExtensions
    {
        public static bool IsPositive(this double number)
        {
            return number > 0;
        }
        public static bool IsNegative(this double number)
        {
            return number < 0;
        }
        public static bool IsZero(this double number)
        {
            return number == 0;
        }

        public static bool IsPositive(this int number)
        {
            return number > 0;
        }
        public static bool IsNegative(this int number)
        {
            return number < 0;
        }
        public static bool IsZero(this int number)
        {
            return number == 0;
        }

        public static bool IsPositive(this decimal number)
        {
            return number > 0;
        }
        public static bool IsNegative(this decimal number)
        {
            return number < 0;
        }
        public static bool IsZero(this decimal number)
        {
            return number == 0;
        }
    }
}
