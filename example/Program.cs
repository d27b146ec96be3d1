using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;

namespace NorsaLia
{
    /// <summary>
    /// Plays the card reader's part: the record file's bytes are copied into native memory as a
    /// reader would fill it, then read back into the struct and printed field by field.
    /// </summary>
    static class Program
    {
        static void Main(string[] args)
        {
            byte[] record = File.ReadAllBytes(args[0]);
            var card = new DataStruct.CardInfoStruct(0);
            int size = Marshal.SizeOf<DataStruct.CardInfoStruct>();
            IntPtr native = Marshal.AllocHGlobal(size);
            try
            {
                Marshal.StructureToPtr(card, native, false);
                // At most the record's size, so a short or long file does no harm.
                Marshal.Copy(record, 0, native, Math.Min(record.Length, size));
                card = Marshal.PtrToStructure<DataStruct.CardInfoStruct>(native);
            }
            finally
            {
                Marshal.FreeHGlobal(native);
            }

            Console.WriteLine($"cardType: {card.cardType}");
            // The text fields hold the card's two-byte (UTF-16LE) text, padded with NULs.
            foreach (var field in typeof(DataStruct.CardInfoStruct).GetFields())
            {
                if (field.GetValue(card) is byte[] bytes && bytes.Any(b => b != 0))
                {
                    Console.WriteLine($"{field.Name}: {Encoding.Unicode.GetString(bytes).TrimEnd('\0')}");
                }
            }
        }
    }
}
