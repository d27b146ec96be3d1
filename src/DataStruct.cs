/*
 * Describes, as a managed struct, the fixed-size native record that card data is marshaled into.
 * The struct holds one 4-byte integer followed only by inline byte arrays, in four field blocks
 * with the prefixes sfz_, gat_, yjzOld_ and yjz_. Field order and each SizeConst together set the
 * native byte offsets, so a native buffer maps onto these fields only while both stay unchanged.
 * Callers should create the struct through the int constructor, which allocates every array at its
 * declared length, before passing it to native code.
 */
using System.Runtime.InteropServices;

namespace NorsaLia
{
    /// <summary>
    /// Holds only the nested layout type, with no members of its own.
    /// </summary>
    class DataStruct
    {
        /// <summary>
        /// Without a StructLayout attribute, a C# struct uses sequential layout, so fields are
        /// placed in the order they are declared. All the arrays are byte arrays with 1-byte
        /// alignment, so no padding is added. Marshal.SizeOf gives 4 + 264 + 260 + 260 + 284 = 1072
        /// bytes.
        /// </summary>
        public struct CardInfoStruct
        {
            /// <summary>
            /// Sits at native offset 0 as a 4-byte signed integer, so the first array starts at
            /// offset 4.
            /// </summary>
            [MarshalAs(UnmanagedType.I4)]
            public int cardType;  //卡型，详见frimanDefine定义
            /// <summary>
            /// The sfz_ block runs from offset 4 to 267, which is 264 bytes:
            /// 30+6+8+16+70+36+30+16+16+36. Each ByValArray field is stored inline in the native
            /// record, not as a pointer, so its SizeConst is its exact width in that record.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 30)]
            public byte[] sfz_name;   //姓名
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public byte[] sfz_gender; //性别
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public byte[] sfz_nation; //民族，详见GetNationByCode（int code）;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public byte[] sfz_birthday; //生日20000101
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 70)]
            public byte[] sfz_address; //地址
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 36)]
            public byte[] sfz_idNumber; //身份证号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 30)]
            public byte[] sfz_issueOrganization; //签发机关
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public byte[] sfz_validDateStart; //有效起始日期20000101
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public byte[] sfz_validDateEnd;//失效日期20000101  长期为 29991231
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 36)]
            public byte[] sfz_reserved;//保留项

            /// <summary>
            /// The gat_ block starts at offset 268 (4 + 264) and takes 260 bytes, ending at 527.
            /// Its reserved fields must stay in place, because removing one would shift every later
            /// field in this block and in the blocks after it.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 30)]
            public byte[] gat_name;  //姓名
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public byte[] gat_gender;  //性别
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public byte[] gat_reserved1;//保留项
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public byte[] gat_birthday;  //出生日期20000101
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 70)]
            public byte[] gat_address;  //住址
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 36)]
            public byte[] gat_idNumber;  //公民身份证号码
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 30)]
            public byte[] gat_issueOrganization; //签发机关
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public byte[] gat_validDateStart; //有效起始日期20000101
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public byte[] gat_validDateEnd; //有效截止日期20000101
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 18)]
            public byte[] gat_passCheckId;//通行证签发序号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public byte[] gat_issuesNumber;//签发次数
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public byte[] gat_reserved2;//保留项
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public byte[] gat_cardType;  //证件种类
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public byte[] gat_reserved3;  //保留项

            /// <summary>
            /// The yjzOld_ block starts at offset 528 (268 + 260) and also takes 260 bytes:
            /// 120+6+30+6+30+16+16+16+4+8+2+6.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 120)]
            public byte[] yjzOld_nameEnglish;  //英文姓名
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public byte[] yjzOld_gender;  //性别
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 30)]
            public byte[] yjzOld_idNumber;  //公民身份证号码
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public byte[] yjzOld_nationality;  //国籍
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 30 )]
            public byte[] yjzOld_nameChinese; //中文姓名
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public byte[] yjzOld_validDateStart; //有效起始日期
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public byte[] yjzOld_validDateEnd; //有效截止日期
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public byte[] yjzOld_birthday;  //出生日期20000101
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public byte[] yjzOld_cardVersion;  //证卡版本号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public byte[] yjzOld_issueOrganization; //签发机关
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public byte[] yjzOld_cardType; //证件类型
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public byte[] yjzOld_reserved;

            /// <summary>
            /// The yjz_ block starts at offset 788 (528 + 260) and is the largest, at 284 bytes, so
            /// the record ends at 1072.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 30)]
            public byte[] yjz_nameChinese;  //中文姓名
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public byte[] yjz_gender;  //性别
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public byte[] yjz_renewalNumber;//换发次数
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public byte[] yjz_birthday;  //出生日期20000101
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 70)]
            public byte[] yjz_nameEnglish;  //英文姓名
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 36)]
            public byte[] yjz_idNumber;  //公民身份证号码
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 30)]
            public byte[] yjz_reserved;  //保留项
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public byte[] yjz_validDateStart; //有效起止期限
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public byte[] yjz_validDateEnd;
            /// <summary>
            /// Has no comment of its own. It lies at offset 788 + 246 = 1034 and is 22 bytes wide,
            /// directly after yjz_validDateEnd.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 22)]
            public byte[] yjz_nameEnglishAdd;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public byte[] yjz_nationality;  //国籍
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public byte[] yjz_cardType;  //证件类型
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 30)]
            public byte[] yjz_historicalNumber; //历史证号

            /// <summary>
            /// A struct's default value leaves every array field null, so this constructor takes an
            /// argument only so that it can be a constructor that allocates the arrays. The value
            /// passed in is not read. Each array length here must equal the SizeConst on its field,
            /// because the marshaler rejects an embedded array whose length does not match the
            /// declared layout when it copies the struct to native memory.
            /// </summary>
            public CardInfoStruct(int i)
            {
                // A struct constructor must assign every field before it returns, including this
                // integer. Zero is only an initial value until native code fills the record.
                cardType = 0;
                // Each new byte array starts zero-filled, so a record that has just been built
                // marshals as all-zero bytes for every text field.
                sfz_name = new byte[30];
                sfz_gender = new byte[6];
                sfz_nation = new byte[8];
                sfz_birthday = new byte[16];
                sfz_address = new byte[70];
                sfz_idNumber = new byte[36];
                sfz_issueOrganization = new byte[30];
                sfz_validDateStart = new byte[16];
                sfz_validDateEnd = new byte[16];
                sfz_reserved = new byte[36];
                gat_name = new byte[30];
                gat_gender = new byte[6];
                gat_reserved1 = new byte[4];
                gat_birthday = new byte[16];
                gat_address = new byte[70];
                gat_idNumber = new byte[36];
                gat_issueOrganization = new byte[30];
                gat_validDateStart = new byte[16];
                gat_validDateEnd = new byte[16];
                gat_passCheckId = new byte[18];
                gat_issuesNumber = new byte[4];
                gat_reserved2 = new byte[6];
                gat_cardType = new byte[2];
                gat_reserved3 = new byte[6];
                yjzOld_nameEnglish = new byte[120];
                yjzOld_gender = new byte[6];
                yjzOld_idNumber = new byte[30];
                yjzOld_nationality = new byte[6];
                yjzOld_nameChinese = new byte[30];
                yjzOld_validDateStart = new byte[16];
                yjzOld_validDateEnd = new byte[16];
                yjzOld_birthday = new byte[16];
                yjzOld_cardVersion = new byte[4];
                yjzOld_issueOrganization = new byte[8];
                yjzOld_cardType = new byte[2];
                yjzOld_reserved = new byte[6];
                yjz_nameChinese = new byte[30];
                yjz_gender = new byte[6];
                yjz_renewalNumber = new byte[4];
                yjz_birthday = new byte[16];
                yjz_nameEnglish = new byte[70];
                yjz_idNumber = new byte[36];
                yjz_reserved = new byte[30];
                yjz_validDateStart = new byte[16];
                yjz_validDateEnd = new byte[16];
                yjz_nameEnglishAdd = new byte[22];
                yjz_nationality = new byte[6];
                yjz_cardType = new byte[2];
                // Must stay 30 bytes to match its SizeConst. Any length change made here but not
                // on the attribute, or the reverse, breaks marshaling of the whole struct.
                yjz_historicalNumber = new byte[30];
            }
        }
    }
}
