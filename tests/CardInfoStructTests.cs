/*
 * Check that CardInfoStruct marshals to and from native memory as its layout declares. The first
 * test writes marked bytes at each field's offset into a record of the struct's full size, copies
 * it to native memory, reads the struct back and checks the marks. The second test checks that the
 * blank constructor sizes each byte array to its SizeConst, that a blank record survives a round
 * trip, and that a wrongly sized array is rejected.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using Xunit;

namespace NorsaLia
{
    public class CardInfoStructTests
    {
        [Fact]
        public void NativeRecordBytesLandInTheirFields()
        {
            int size = Marshal.SizeOf<DataStruct.CardInfoStruct>();
            Assert.Equal(1072, size);
            // The offsets are the ones the struct's comments give; each field gets a distinct
            // non-zero mark on its first and last byte.
            var marks = new (string Field, int Offset, int Length)[]
            {
                ("sfz_name", 4, 30),
                ("gat_name", 268, 30),
                ("yjzOld_nameEnglish", 528, 120),
                ("yjz_nameChinese", 788, 30),
                ("yjz_historicalNumber", 1042, 30),
            };
            var record = new byte[size];
            // BitConverter writes in the machine's byte order, and the read-back int uses the same
            // order, so the comparison holds on any platform.
            BitConverter.TryWriteBytes(record.AsSpan(0, 4), 0x01020304);
            for (int i = 0; i < marks.Length; i++)
            {
                // For i = 0 the marks are 10 at offset 4 and 11 at offset 33 (4 + 30 - 1), so each
                // field's first and last bytes differ from every other field's.
                record[marks[i].Offset] = (byte)(2 * i + 10);
                record[marks[i].Offset + marks[i].Length - 1] = (byte)(2 * i + 11);
            }

            IntPtr native = Marshal.AllocHGlobal(size);
            DataStruct.CardInfoStruct card;
            try
            {
                Marshal.Copy(record, 0, native, size);
                card = Marshal.PtrToStructure<DataStruct.CardInfoStruct>(native);
            }
            finally
            {
                Marshal.FreeHGlobal(native);
            }

            Assert.Equal(0x01020304, card.cardType);
            for (int i = 0; i < marks.Length; i++)
            {
                // The field names must match the struct's public fields exactly, or GetField
                // returns null and the test fails here.
                var field = (byte[])typeof(DataStruct.CardInfoStruct).GetField(marks[i].Field).GetValue(card);
                Assert.Equal((byte)(2 * i + 10), field[0]);
                Assert.Equal((byte)(2 * i + 11), field[^1]);
            }
        }

        [Fact]
        public void BlankRecordHasEveryArrayAtItsSizeConstAndMarshals()
        {
            var blank = new DataStruct.CardInfoStruct(0);
            foreach (var field in typeof(DataStruct.CardInfoStruct).GetFields())
            {
                if (field.FieldType == typeof(byte[]))
                {
                    int sizeConst = field.GetCustomAttribute<MarshalAsAttribute>().SizeConst;
                    Assert.True(sizeConst == ((byte[])field.GetValue(blank)).Length, field.Name);
                }
            }

            IntPtr native = Marshal.AllocHGlobal(Marshal.SizeOf<DataStruct.CardInfoStruct>());
            try
            {
                Marshal.StructureToPtr(blank, native, false);
                var back = Marshal.PtrToStructure<DataStruct.CardInfoStruct>(native);
                // The blank struct's last field comes back as 30 zero bytes.
                Assert.Equal(new byte[30], back.yjz_historicalNumber);

                blank.gat_address = new byte[69];
                // The test expects a 69-byte array in this field to make StructureToPtr throw.
                Assert.Throws<ArgumentException>(() => Marshal.StructureToPtr(blank, native, false));
            }
            finally
            {
                Marshal.FreeHGlobal(native);
            }
        }
    }
}
