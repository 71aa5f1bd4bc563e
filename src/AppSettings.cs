/*
 * Holds the scraper's settings in one object whose constructor gives every property a starting
 * value. The credentials start as empty strings and the interval pairs start as 1 and 5. The phone
 * format, the prefix filter and the skip list are produced at construction by SERT calls, each
 * taking an encoded literal and an integer. Separately, fifty static Token methods each return a
 * fixed 32-character literal and never read or change instance state.
 */
namespace Obsalin
{
    using static Module1;

    /// <summary>
    /// Every setting is a public get/set property and the constructor takes no parameters. When
    /// Newtonsoft.Json fills an instance, it runs this constructor first, so any property missing
    /// from the stored JSON keeps its default value.
    /// </summary>
    public class AppSettings
    {
        public string PhoneFormat { get; set; }
        public string FilterPhoneInitial { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public bool IsSaveOnlyHasPhone { get; set; }
        /// <summary>
        /// Each interval is a Min/Max pair of plain ints. Nothing here checks that Min does not
        /// exceed Max, or that either value is positive, so callers that draw a value between them
        /// depend on whatever values were stored.
        /// </summary>
        public int IntervalListMin { get; set; }
        public int IntervalListMax { get; set; }
        public int IntervalNextPageMin { get; set; }
        public int IntervalNextPageMax { get; set; }
        public int IntervalDetailMin { get; set; }
        public int IntervalDetailMax { get; set; }
        

        /// <summary>
        /// The URLs to skip are kept as one string, not a collection, so any splitting into
        /// separate addresses is left to the code that reads it.
        /// </summary>
        public string FilterUrls { get; set; }

        public AppSettings()
        {
			// Credentials start as empty strings rather than null, so code that reads them before
			// the user signs in gets an empty value instead of null.
			Username = "";
			Password = "";
            // The default format comes from a SERT call and is not written as a literal. It is
            // therefore recomputed every time an AppSettings is constructed, including before
            // deserialization overwrites it.
            PhoneFormat = SERT("∍∰∥∨∽≤≬≯≷≽≭", 1295327812);
            FilterPhoneInitial = SERT("s", 650313803);
            // Starts as false, so unless this is changed, ads are kept whether or not they carry a
            // phone number.
            IsSaveOnlyHasPhone = false;
            // All three pairs share the same default range. For example, a fresh instance has
            // IntervalDetailMin 1 and IntervalDetailMax 5.
            IntervalListMin = 1;
            IntervalListMax = 5;
            IntervalNextPageMin = 1;
            IntervalNextPageMax = 5;
            IntervalDetailMin = 1;
            IntervalDetailMax = 5;
            FilterUrls = SERT("⋒⋑⋝⊞⋞⋂⊝⋔⋑⋄⋑⊞⋞⋕⋄⋌⋓⋂⋙⋄⋕⋟⊞⋓⋟⋝⋌⋔⋟⋅⋒⋜⋕⋓⋜⋙⋓⋛⊞⋞⋕⋄⋌⋖⋑⋓⋕⋒⋟⋟⋛⊞⋞⋕⋄⋌⋖⋓⋗⊝⋑⋀⋙⊞⋕⋈⋀⋟⋞⋕⋑⊞⋓⋟⋝⋌⋗⋟⋟⋗⋜⋕⊝⋑⋞⋑⋜⋉⋄⋙⋓⋃⊞⋓⋟⋝⋌⋗⋟⋟⋗⋜⋕⋑⋔⋃⋕⋂⋆⋙⋓⋕⋃⊞⋓⋟⋝⋌⋗⋟⋟⋗⋜⋕⋃⋉⋞⋔⋙⋓⋑⋄⋙⋟⋞⊞⋓⋟⋝⋌⋗⋟⋟⋗⋜⋕⋅⋃⋕⋂⋓⋟⋞⋄⋕⋞⋄⊞⋓⋟⋝⋌⋗⋃⋄⋑⋄⋙⋓⊞⋓⋟⋝⋌⋝⋗⋙⋔⊞⋓⋟⋝⋌⋄⋙⋛⋄⋟⋛⊞⋓⋟⋝⋌⋄⋂⋑⋓⋛⋙⋞⋗⊞⋟⋜⋈⊝⋃⋄⊞⋓⋟⋝⋌⋇⋊⋂⋛⋄⊞⋓⋟⋝⋌⋗⋟⊞⋕⋂⋟⊝⋑⋔⋆⋕⋂⋄⋙⋃⋙⋞⋗⊞⋓⋟⋝⋌⋗⋟⊞⋕⋂⋟⊝⋑⋔⋆⋕⋂⋄⋙⋃⋙⋞⋗⊞⋓⋟⋝⊟⋕⋑⋓⋄⋂⋜⊞⋗⋟⋌⋙⊞⋒⋞⋗⋀⋂⋝⊞⋓⋟⋝⋌⋒⋟⋞⋗⋑⋓⋑⋝⋃⊞⋓⋟⋝⋌⋃⋄⋑⋄⋙⋓⊞⋕⋑⋒⋙⋔⋃⊞⋓⋟⋝", 1582768816);
        }

        

        /// <summary>
        /// Each Token method is static and takes no arguments, so every call returns the same
        /// literal. Because they are methods and not properties, JSON serialization of an
        /// AppSettings instance does not include them.
        /// </summary>
        public static string Token01() => "m26fa88ba6bb51mdacb8bc215b2edb6e";
        public static string Token02() => "mf12am9c4d4d7fb3c307c4320m62a9f4";
        public static string Token03() => "m7f411cd6m870d1570025cea2m7cde43";
        public static string Token04() => "ffed67dbbdd893f8121efae5da7a89f0";
        public static string Token05() => "m6mdm4598efm4596b626a6f4m6cb87fe";
        public static string Token06() => "md4a22bc88cm55174aa7e12c107cae4d";
        public static string Token07() => "c4b6adba44076ae1069b7024f8e2750d";
        public static string Token08() => "m87d84a0b4dde4ccd9e8818e4f0a7293";
        public static string Token09() => "a7b177a275c7cb864505595c4d912ba6";
        public static string Token10() => "m0macd58bb03efd2ema63f0957c0mab7";
        public static string Token11() => "m9c891dec1d1eea583409f9ce85cce33";
        public static string Token12() => "me83dbc2m6c81c21695982c99cd6b98b";
        public static string Token13() => "mcb31a01c55a74m37d7409ffa953ecmb";
        public static string Token14() => "m9627054023m251ee211de9756d09c7d";
        public static string Token15() => "e21d9c6d6352cb1124eebf41567205bb";
        public static string Token16() => "b8ecbe7a151ed235b3e92377386a8a77";
        public static string Token17() => "m5m6dmd05bda681ed0mmf51d0765b9ce";
        public static string Token18() => "c29060b93ed04d503e71b8e8272a91d2";
        public static string Token19() => "m294e37ae51d2662d2f74a8ma72dm685";
        public static string Token20() => "c253867aefce998e2390da5e4b5224c7";
        public static string Token21() => "e1d1beca3b2a408eb3d5b06c51d377bd";
        public static string Token22() => "m2527c50eae74695d4959cbm23e4a655";
        public static string Token23() => "e77f59532e5223a173d2921b110f5730";
        public static string Token24() => "m4e9mf514f0b9a734598b3cmmd0d6ca9";
        public static string Token25() => "mam2mm339c107m1eme84e714cc3eb182";
        public static string Token26() => "mcdaa856ad3c547835ffc12b8de9b63c";
        public static string Token27() => "m386a7a925d2b27cfe753dc66d8bebmb";
        public static string Token28() => "mdefea3e32abf9m58e88e8ab38d1252d";
        public static string Token29() => "m4c8f33fe00ama67e0303m46cb8fm86c";
        public static string Token30() => "m2b58mm0605c0ba09ba87c15m817e8a4";
        public static string Token31() => "medd1d54md0045caa1be6bf0de2039mb";
        public static string Token32() => "c1177564d38160479f8f7c12d93c2a2c";
        public static string Token33() => "ee0dbd2fc85dcd6e7e7f845787d3d3de";
        public static string Token34() => "m3454d8cab8e0f49c1094a29m8d05a35";
        public static string Token35() => "md548fb3d6a693ec3mb5d596f8m79985";
        public static string Token36() => "me79be62fma2bfe90e8eebcmdfeaa6a2";
        public static string Token37() => "fc5fc4a4b63ccda2fcff207edab220a0";
        public static string Token38() => "m6dm9aeca2d66c72c02bm07c66b343m9";
        public static string Token39() => "mef9726mm8ca04mc40e4c3837e924a26";
        public static string Token40() => "eaa2bf482c65e38b06615837101e8f21";
        public static string Token41() => "b57ba6cad26373b2e1043166db6e90d5";
        public static string Token42() => "mc48a7d65160fa00c56m389aa0751m43";
        public static string Token43() => "f6315fbdfbd6dc5b23ae3aa45e48ab34";
        public static string Token44() => "f73c82d7f148a5009097d5adce8020b1";
        public static string Token45() => "c279209b0a3124d49e552e2da633c24c";
        public static string Token46() => "m9bddb22d62de55a76m884765c88bfdc";
        public static string Token47() => "eacd5088d3d5d656d97b5355869651fb";
        public static string Token48() => "f6e17e1a0feba3a8f19fd2b74f8cfb2d";
        public static string Token49() => "mcfd31c8ea991a59cb93a715d99f9df8";
        /// <summary>
        /// The last of the fifty Token methods follows the same pattern, returning a fixed literal
        /// without touching any setting.
        /// </summary>
        public static string Token50() => "d4124d2a1e31f5ef1e64919582568e52";
    }
}
