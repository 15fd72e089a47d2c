/*
 * Holds one shared validator that decides whether a licensed mode is active. SetLicenseKey passes
 * an owner and a Base64 key to Register, which stores them and runs Validate. Validate requires
 * that the owner's trailing number is not revoked, and that the key is an RSA SHA-1 signature of
 * the owner's UTF-8 bytes that verifies against the public key in this assembly's strong name.
 * Success records the combined owner and key length. CheckLicense compares against that record,
 * returns false while nothing has been validated, and re-runs Validate on every 100000th
 * successful call.
 */
using System;

namespace NReco.PivotData {

    /// <summary>
    /// License key support.
    /// </summary>
    public static class License {

 		/// <summary>
        /// Sets the license key.
        /// </summary>
        /// <param name="owner">owner</param>
        /// <param name="key">key</param>
		public static void SetLicenseKey(string owner, string key) {
			// Register throws when the key fails validation, so a bad key is reported here rather
			// than at later checks; the trial service owner name only changes the notice texts and
			// stores no key.
			Validator.Register(owner, key);
		}

        /// <summary>
        /// Get the license information.
        /// </summary>
        /// <returns>Returns null if no valid license key is set.</returns>
        public static LicenseInfo GetLicense() {
            // CheckLicense returns false while no key has passed validation, and throws when the
            // stored owner and key no longer match the validated length.
            if (!Validator.CheckLicense()) {
                return null;
            }
            // GetLicenseData returns a copy of the struct on each call; both copies carry the same
            // owner and key strings.
            return new LicenseInfo(Validator.GetLicenseData().Owner2, Validator.GetLicenseData().Signature);
        }

        /// <summary>
        /// License details.
        /// </summary>
        public sealed class LicenseInfo {
            private string _owner;
            private string _key;

			/// <summary>
			/// Gets the license owner.
			/// </summary>
			/// <value>The owner.</value>
			public string Owner { get { return _owner; } private set { _owner = value; } }
			/// <summary>
			/// Gets the license key.
			/// </summary>
			/// <value>The key.</value>
			public string Key { get { return _key; } private set { _key = value; } }


			/// <summary>
			/// Internal, so only GetLicense creates instances; the private setters keep owner and
			/// key read-only for callers.
			/// </summary>
			internal LicenseInfo(string owner, string key) {
                Owner = owner;
                Key = key;
            }
        }
       
        /// <summary>
        /// Single shared instance: every check in the assembly reads the state that SetLicenseKey
        /// wrote into it.
        /// </summary>
        internal static readonly LicenseValidator Validator = new LicenseValidator();

        /// <summary>
        /// The same validator under the name the checks of the other files use.
        /// </summary>
        internal static LicenseValidator LicenseChecker => Validator;

		/// <summary>
		/// Keeps the registered owner and key in a LicenseData struct whose ValidatedLength starts
		/// at -1, meaning nothing validated, and becomes owner length plus key length once Validate
		/// succeeds.
		/// </summary>
		internal sealed class LicenseValidator {
			/// <summary>
			/// Builds the error raised when a trial table exceeds a size limit; itemName "rows" and
			/// maxCount 1000 give "Too many rows in the pivot table (trial version limitation: max
			/// 1000)".
			/// </summary>
			internal Exception CreateLimitException(string itemName, int maxCount) {
				return new Exception(string.Format("Too many {0} in the pivot table (trial version limitation: max {1})", (object)itemName, (object)maxCount));
			}

			// The checks of the other files call the validator's members under these names.
			internal bool Valid => CheckLicense();
			internal bool B() => CheckLicense();
			internal bool Verify() => CheckLicense();
			internal bool IsLicensed() => CheckLicense();
			internal bool IsValid() => CheckLicense();
			internal Exception A(string itemName, int maxCount) => CreateLimitException(itemName, maxCount);
			internal Exception LimitError(string itemName, int maxCount) => CreateLimitException(itemName, maxCount);
			internal Exception LimitedVersionException(string itemName, int maxCount) => CreateLimitException(itemName, maxCount);
			/// <summary>
			/// NoticeUrl and NoticeText read the mutable fields at call time, so they reflect a
			/// trial-service Register done earlier.
			/// </summary>
			internal string NoticeUrl => HelpUrl;
			internal string NoticeText => ProductName;
			/// <summary>
			/// Four-part version of the assembly that contains License, formatted with
			/// Version.ToString.
			/// </summary>
			internal string Version => typeof(License).Assembly.GetName().Version.ToString();

			/// <summary>
			/// A struct held in a field, so assignments such as data.ValidatedLength = chars change
			/// it in place; through a local or GetLicenseData they would change only a copy.
			/// </summary>
			private LicenseData data;
			/// <summary>
			/// Counts successful CheckLicense calls so that every 100000th one re-runs full
			/// signature validation.
			/// </summary>
			private int checkCounter;
            /// <summary>
            /// Writable so Register can switch the help link shown in the "license required" error
            /// and in notices for the trial service owner.
            /// </summary>
            internal string HelpUrl = "https://www.toolkit-vendor.example/pivot_data_library_net.aspx";
            /// <summary>
            /// Exposed as NoticeText; Register replaces it for the trial service owner.
            /// </summary>
            internal string ProductName = "NReco PivotData Toolkit Trial";
			/// <summary>
			/// Byte length of the strong-name header in front of the key blob; ParsePublicKey adds
			/// BlobHeaderLength to it to reach the RSA header.
			/// </summary>
			private const int PublicKeyHeaderLength = 20;
			private readonly string invalidKeyMessage = "Invalid license key";
			/// <summary>
			/// Thrown by Validate when the owner's trailing number hashes to an entry in
			/// revokedOwnerHashes.
			/// </summary>
			private readonly string wrongVersionMessage = "Specified license key cannot be used with this version of NReco.PivotData.Extensions";
			private const int BlobHeaderLength = 4;
			/// <summary>
			/// Uppercase 40-character SHA-1 hex strings that IsRevokedOwner compares against the
			/// hash of an owner's trailing digits.
			/// </summary>
			private readonly string[] revokedOwnerHashes =
				new string[] { "1D150526CABA5AB513C697ABD4245A16711DFFBD", "35D0BE2D8F514E9A7792F85DA9F51AE43A828F95", "574E060A83ABE3BAC61E5BC5F172A4D52EB8701C", "07AAE3AE6585F7194302D46AD79CD2CE2AA03A18", "66E4BF3A6C386BDFF7230F72D4356774D80A7A80", "B8A899D779C4E8B42A06D683E99A4695358BE078", "26826D616BE76CEDB5701412AABF006E3179D46F", "6AF8B444C4487DBB03C6889027A29B1040DF53A4", "C2FE7753998404DC5D84DDC848868B9975832F71", "AAF0A501B85672D9D3BAC299134A292991327EF2", "28597A93E00748E70BD4146126AFCF505579D082", "AABB9A386D8DBD13A35E7A700DAE9B124F8A9F24", "04D8DFD0A327BB17B00C36ACA017192FC00B335F", "8A6BC2B6756D3AA38510C32F29EF14D2351B3DC2", "DE2905ACB9077F7396FAD103CC1F5FE16372E9A8", "ABCAC1582FBA1B7C3870B0331D91D4B00765DAF2", "45B363449400C866BF6AC752AE427F4542867144", "D77E01E3A6A8B8B523BA82C8941F37E55BD0D0FF", "F216EA5B57FAC6AEC6B5B32D200292F3B3C831AC", "46C49864BDC6C58CCF7A87324312617C8F3EA4A8",
				   "50B73FF5BC1A53CD1641F3450F7943E1135309B1", "C2A435D7F2738129BD912BF200820502A925032A", "C02CDD20A678B13CBC6593C5E6C19F294928FBCD", "5E8C7D8D4965AD5CC93C5D439590DF21C3E2E6C9", "5E8C7D8D4965AD5CC93C5D439590DF21C3E2E6C9", "5F049EFE784A1C48ED20A6DD41C0493E0D1E862D", "6FF0847AE40CF6F9DDE3C6C5094272BEB1B2128D", "DDBD870E0FA3DBB1C1833027F74B722ACB8F6BEC", "28181E3CC0BEB3691681E28E4F3B49F04EB48D7E", "4A2625BD8C695FEE4AA877698F7B2C5AC96F850F", "2E0DAAE5B21BC060A89DC032E83927E9C3CEF79C", "0EB14EA205C9A74DE19D0E7BD88069158BF8C441", "FBACA78874EA21ACFA48A6CB68C277F93D838BC4", "0525EA15DDD6253EBB235C6E3C2E2F4CC01528FF", "EDAD83E910F5A411A81AD6D6B1A30A813E7EF279", "6ED4B8CF8C60BAFBE8DC9C803FC63A663B3D2305", "CF6B40300FEBFC5DAD80F4D3EA6972ECDCC0B548", "8C712041985AB23589A5FFA6768B3167CD99D195", "4B54A6BD0A4A8FB68860774B492BEC92309FD34E",
				   "6397B3116C6A19129138ECF213481703C9A834E7", "11104D8ED06FAECFAC570BFF7F6F18CEAF12CA31", "2DA71FED9B20005FCD6BA02F4A95257147C087E0", "32B684ED034EACC4ADAF4DA6D7A424E8999F9179", "3B3AE449677A6736A6462515754B7D4F460BEBF6", "2035853E3A53612A6E576BD4AA7AA2D44A13380C", "93DF15CA80DBE7AF0192A42E0EBAB9BC954E6F44", "A409B5317A5FCDD50AF9FB654668180BFF6BDDC1", "1E0E3BC5983E827378806D95D4722C215015E44A", "F713CA764409FF51A2F7F6684A978F9BA95E441F", "6FF0847AE40CF6F9DDE3C6C5094272BEB1B2128D", "C5999C5AF79322E7F6A78976E7BF76CA352A7F4B", "1F791CF4294877A9025BB0B8659FCC10511446E0", "983E8DCC86D31C2915146F1F90D96B9ABA60660B", "587D51A803FCBB7734FB9AE72B7668FB09C25D8C", "9DC4588673D1720BA2FAF5134A9B33AC392ABE17", "132BE5FFF1A4969CE7962ECC87C7DDE251AB0909", "50FE0BD7F7501D0A9319F980A988C67977F7E417", "FC68385320EAFCD4D4B6A91EC8FE20AC14E2610B",
                   "F5776763C82CD9B8721CC662D1E086541EA9325E", "9621E5969393CE93C4ACC0ACF19B8D6B06C1D878", "89D76A31ECFC91F85640BE009D2218252306CB28", "560176BAE18BC4C639840568073C5107127B66B4", "99E70099A0EF65C062325501FB38CEE5CBB5B89A", "520B25529560588ACE1B35CF1EBA4E600A9D032E", "FA1805E8E097FCF1153B5EE08BBE23AED105AE9A", "E8FEED32FF98AE76459C6D0369F92FDE17FD174B", "283EC448E1B6572219320ECC7EA36BB8911E9217", "367C6CFAF9267BFE24FBCDB094B778E2FEB46390", "9D865E6C836AB399ADB5710804697858F9A3C231", "16B265F2D4DB33C464AEC0776874ABE172EEF70D", "A4E7D80F05037AF0C05BEB029454063ABCD2EEE2", "7E8945C4248BB4C070ED32132E1CB9EE82DF887D", "CF7DBD50DBFE70609A1809A38B7132C6154AE5AB", "3B9D542C7C783B05ED8426862E6309140B008A70", "F715928461F46884F615021D6C8732A634C8309A", "BE73D852FC1FA676A54D67A47B04778D6419848F", "7FE78271897A034FEA7F9427A050DE93DFDDEDE0",
				   "7B70FD30BC269430395814BDB35C5A74EE6088E7", "435B6008CD7B0BBF876F311F077B3058F39754EF", "246966CBB3D7A2D9946F0C3198230C0D65A6BE07", "AED11778E09AE10D428FE83607144BAC3E0B0EDF", "BEE9D8F08BC91E0A3ECF039D920E53A53FA52E9B", "699CE55DFCE1EAC26975F0AA5EF3544D4AEF3A86", "981A4FE578B75811E02D4B0F318552B48237C7AD", "3F892F10374F3D2B0376C88664BFD88DB1F16E61", "2B5E4A6F820A987BC9FA2FBD2C76AA7C94806E55", "A40BDF6218C8F58BD2942175C4F6B0327471D87E", "7D3B8EE94CB967D6BD985EC4DFEF286F64D9AE3C", "84B7164C773C7490588BD429B06AE044D0C225E4", "353A54DA8A63AEC03D22179B3F169B0D1BE4A6E9", "03BE3852BAC5593C3C62922D404E5C021A4C57AD", "8860E51C01F0B7E6AAAD67CE4CB8EA0267651F6C", "EE72E7DB71D7BE634E2EB6F18271BD587F8D2CD7", "5ED9A3A6A9442DA3DE91BBACB4B1B0268E2BF135", "F92FFF2CC8F458F2C98FBCC46695003DE797BBD4",
                   "B7A5AEAE5409CAF8EC7389DC5E0B8C192335E371", "76EC6977083BFEAD79394F6542ABC9B29B8DAC5D", "52C09E2858C9130DB755FFB45700E1719B9C5C89", "69A6090AEFE4AE777E6FC9EC3EFDE99D3CBF1188", "E95FA0751C4FAEE87709DD3464D146D2BB4C1538", "02DC40EDFD3D205B31AED341EE8E314A9F5F6147", "ED13B4A765E76511511E9BADD07C4F81BFA06509", "4625CACCF0E5BB657DAE2130F6D610C35CA25A7A", "D38F31B9A6C0107C79B99EEFD76C7898D1C235F6", "3391B7BF4F9F441ACE4785CF6DA9322980DECC31", "AA02D8C8DC087B8F676E76675E6CF699E920D3DB", "9334C19E8FD64743E8503CA5BBF84CADFFC9564F", "0BBA9CDE493664AE4F7360C3113E188ACE8567CC", "C07B8C4FDBC0D44C1124F2CCBEE351DC9042EDB4", "DEA72A6B0B82348978D05FC1248D9A87DBE0E1E6", "7C593C85840E6C06E8821EA2CB022CACA939E8F7", "79B4211610E8B2343710C499F38A5F777D3C6AA8", "7910DB4EDDF13AE1AA636AF0097A6097BCD32BE9", "0C30C564AFBB7B1CA6C5753AF869D5689D9C63F6",
				   "46A6F42F8BDF38DA150BC2546133AD1DA43B8C23", "DFD7B3495496237576560DD0F430C2CA657EE597", "4F80925607932AE2E1F290BB3BBEA6C09C2A25A8", "E69F9E4E7DA4DBC746587045579E0980D4DD75D4", "3080F8F9479C9C235498898ACE820D49CB893200", "B6891236843CE2EF92A8265873625B2C6B6DA405", "7C7E06816530E5614F6EED6E53B6A37427F97619", "F9E42465C9AD270C2A5A77FA9ED34B4557CB7F6A", "486FC1F400FB20FEA547DFFC71ADAAF15B1FC6BD", "47F13E0376759B1AECB1580BACF23DCB4C7E3ED9", "59FDCD2EC53FEA0B4520EB49359B98F583EC153C", "CF32CCE0E7977359EB27C3D356AE1FE390011610", "1AE80B5BFE288D2045992A4EF6BBBA142BDECBAE", "56E9A589871DB56A191B6C7DC93425CA65384085", "CD5DBDCF56427B6315A27D1F577918B60C9B02A0", "1B4893E5291BC36E7238A6FB628999F5FB6C8B81", "25B2308DA6C409CADBCB506EDBCF950DB817B9ED", "CCEFEC63E4240D547DCCE4D00755FA44114FA8B1",
                   "4B6CDB91790E09A78457F766E1AE80659759CB53", "E7944142ABC96EF1EAA4229A79F7B20035C75113", "DC9B18A774CE73FDEFFB83E98062112A6185DA40", "162E4102F239ED9F1058C9DE8D42FFD87A505EEA", "1DD3239B058DFF36C9FA6F3AC5A5A8F9BA42A2E4", "27D3A267C89B25E3B923763F8322D46347C14569", "274AB2E945CD2292B46C1F163BEE8AAE849C0B5E", "9EFAECF65FA5A96D0D3A5535CFD12BD055C5F69F", "A9F5990093B710F217BB539CDF3B643CFEAD3B9A", "C7E4AED64BDFDE52EE7ACB14F561E948E2D45832", "911A44CC788208CED30E037EFFF9230BBFC73266", "7BB9CCC7B436AD42111AAFDBD1565D881BDE4869", "F4B2922AA2CF90C11DE48626EEEA0574BDB65FD1", "F46CE8A0B253FBF7BD77B139424F307C5B24AC58", "1DE4A8F8787A33202B147434AEA485DF410E2669", "ECF41AE7D48D351720CE41BAA7284654B3323A4B", "A2560320DEA9D1ABDA9C94AF4950B2FF6F4D6097", "6325B0CAD059128948256D821A0380E91EC67AC5",
                   "733D8B745FCDFA36E69D9E858631179510CF4FED", "E4784315C610560F5F679A460E87EF8C53F8BA7E", "C7C22EC8AC30DF61BA6F556C0CB1658E8CCC72C6", "2A6CDDEE700EBCEA170103B38F5DC9BD12C0EDA0", "7FA8C6857E20822FBE10EF9670A837F6A3E95141", "3FE8C1675A1E791B4BEABD22D07429B98F34BEDE", "79C742CDFB33ED76AE11D6865F538B0F34AB2D91", "855424D01B7EDA66C833A5C9578278B31CDF862C", "AF82B022580537ED17E03B8326246D716337CCF8", "1526D4F37775BAD695DE23CDC546393170F26882", "8266116106A2EDDC4800C3F38DC2F7271AF4520B", "556868E902E1D2716179C0801B6DD05B8439763C", "3D95146493BE2F90C61AE132730F946244107BB1", "9CD4A8EF951C467543218FC9B99EFAA534434AF6", "40CADE5F135527A6D5087C1F52E9E44BDA4F4E63", "06826273B862E46552CDC62C943213AE845D7931", "D51D8E314CC5E98206B8BCC19A39E7FB9329D1D0", "EC9E84C981AD1D90A3F46FB343AA5C34B723B012",
                   "1F69BAFBE06CEB09E0C16479706B2CB8FB814353", "3704BD9E0507F0C7A1A4846D4502A6E3CF0D4BFF", "E6BAC870499373DA3321E437784E2589B8A6EC2A", "9F2AD315C36437E989481F3D9193E30D905257CE", "0C8D095E849F95F90C980B6CFEE600062E0E8588", "BF0599552443C12133435B47D0B6539FB51CE310", "11F959B0AA6AEFF290037C19C0DC8541D3CCCB54", "B69C3F2CFB1AD858A27DBA61FCFA888052B1C5FB", "CEECD626F4E6D492EB308B1BB95B4E2C24F1B33A", "6176EED03B05347BB94B5B8335301745491C7723", "6723B6F7E9EFA71BBCE13213AF5244EBF7131DF4", "E562BDB69650D5B4AE7F21E7F1A35E97B62ABBB3", "37944F4F2F81A6E06B58768D6AE4BA0FD5DB3693", "C9B15A62446E0E14C0C81EFCB872661ADBAC7715", "A0E14FFBFCE984FDC5FD589B185FF578736BEBA4", "02B4CEB48BF5FC58D69A9A38A09032C73FD24AEC", "462B425147EDBD0E22A560EF1ECAF8DFEFF3636A",
				   "196605A9D69EFA6F234E948BF2DDA61C5483A4FB", "ED06D09E1B637DDA294C63EB0F335D2586826BA0", "80B3883B4BDFE940D4570A31E849BA066066EBBE", "526C65F82828CB8BF2776B35C7EF73CB1422DDAB", "8358B5471A608FE524CE35709DFD6FAD001DEE3D", "0F425F82E51D25971C82CB490CE6C97D26B3E0C2", "8E9986B64C52E94124630CF9CCD2F3A1C3B20BBD", "BE9E7C706DBAF1C6F415F3815D4420335CAE3D6B", "78EC1A8F51349DBB782B0123DC3A78A061ADAF44", "4287A0F7561C00E2601F0A676C87E8EBCE7DAFC7", "9CA33AC33C619862006DE6B774A3C0A4AF2228FB", "7F8F158CC10BB062CDE143B82E051873E1973CBA", "B55E674519B7BA23691CA56647ED13CC554F44C4", "09FC86E2324CFAD9557831D6341D6D3F134EB2E8", "FF31BEF68FFA7A18BAE4C665EAFCF88D01F540F9", "4D9E4069C94EE468B263AC29B9F4F6F25F5A92A2",
				   "0B61C1D6B0849311939859DDBD081E5FEFC518B9" };

			/// <summary>
			/// Current combined length of owner and key, with a null string counted as 0. Validate
			/// records the same sum, so any change to either string after validation makes the two
			/// differ. For example, a 10-character owner and a 172-character key give 182.
			/// </summary>
			internal int GetDataLength() {
				return (data.Owner2 != null ? data.Owner2.Length : 0) + (data.Signature != null ? data.Signature.Length : 0);
			}

			/// <summary>
			/// Returns the struct by value, so callers read a snapshot and cannot alter the
			/// validator's state through it.
			/// </summary>
			internal LicenseData GetLicenseData() {
				return data;
			}

			/// <summary>
			/// Three outcomes: false while ValidatedLength is still the negative constructor value,
			/// an exception when the stored strings no longer match the validated length, and true
			/// otherwise. Each true result bumps checkCounter. On the 100000th, 200000th and later
			/// calls Validate runs again, so a key that no longer verifies throws from here.
			/// </summary>
			internal bool CheckLicense() {
				if (data.ValidatedLength < 0) {
					return false;
				}
				if (!GetDataLength().Equals(data.ValidatedLength)) {
					throw new Exception(invalidKeyMessage);
				}
				checkCounter++;
				// Keeps the RSA and hashing work of Validate out of all but one in every 100000
				// calls; the other calls rely on the length comparison alone.
				if (checkCounter % 100000 == 0) {
					Validate();
				}
				return true;
			}

			/// <summary>
			/// Throws an exception that carries HelpUrl unless CheckLicense reports a validated
			/// key; an exception from CheckLicense itself passes through unchanged.
			/// </summary>
			internal void RequireLicense() {
				if (CheckLicense() && GetDataLength() == data.ValidatedLength) {
					return;
				}
				throw new Exception("Commercial license key is required (" + HelpUrl + ")");
			}

			/// <summary>
			/// Owner2 and Signature start null, so GetDataLength gives 0. With a default
			/// ValidatedLength of 0 the length check would pass; setting -1 makes CheckLicense
			/// return false until Validate succeeds.
			/// </summary>
			internal LicenseValidator() {
				data = new LicenseData();
				data.ValidatedLength = -1;
			}

			/// <summary>
			/// Hashes the UTF-8 bytes of input with SHA-1 and formats each of the 20 hash bytes as
			/// two lowercase hex digits, giving 40 characters; IsRevokedOwner uppercases the
			/// result.
			/// </summary>
			private static string ComputeSha1Hex(string input) {
				using (var provider = System.Security.Cryptography.SHA1.Create()) {
					byte[] hash = provider.ComputeHash(System.Text.Encoding.UTF8.GetBytes(input));
					var sb = new System.Text.StringBuilder();
					for (int i = 0; i < hash.Length; i++) {
						sb.Append(hash[i].ToString("x2"));
					}
					return sb.ToString();
				}
			}

			/// <summary>
			/// Looks only at the run of digits at the end of the owner text. The backward scan
			/// stops at the first non-digit, and the collected digits are reversed back into
			/// reading order. For "Team 0042" the scan gathers '2','4','0','0', the reversal gives
			/// "0042", and its SHA-1 hex is matched against revokedOwnerHashes ignoring case.
			/// Char.IsDigit accepts any Unicode decimal digit, not only ASCII.
			/// </summary>
			private bool IsRevokedOwner(string owner) {
				char[] ownerChars = owner.ToCharArray();
				System.Collections.Generic.List<char> digits = new System.Collections.Generic.List<char>();
				for (int index = ownerChars.Length - 1; index >= 0; index--) {
					char c = ownerChars[index];
					if (!System.Char.IsDigit(c)) {
						break;
					}
					digits.Add(c);
				}
				digits.Reverse();
				string hashOwner = ComputeSha1Hex(new string(digits.ToArray())).ToUpperInvariant();
				foreach (string revokedOwner in revokedOwnerHashes) {
					if (string.Equals(revokedOwner, hashOwner, StringComparison.OrdinalIgnoreCase)) {
						return true;
					}
				}
				return false;
            }
           
			/// <summary>
			/// Runs at registration and again on every 100000th check. A missing or empty owner or
			/// key, a revoked owner, a key that is not Base64, an assembly without a public key, or
			/// a signature that fails to verify each ends in an exception and leaves
			/// ValidatedLength unchanged. Only a full pass stores owner length plus key length.
			/// </summary>
			private void Validate() {
				if (data.Signature == null || data.Signature.Length == 0) {
					throw new Exception(invalidKeyMessage);
				}
                
				if (data.Owner2 == null || data.Owner2.Length == 0) {
					throw new Exception(invalidKeyMessage);
				}
				if (IsRevokedOwner(data.Owner2)) {
					throw new Exception(wrongVersionMessage);
				}
				// Starts from the owner's character count; the key's length is added only after
				// the signature verifies.
				int chars = data.Owner2.Length;
				byte[] signatureBytes = DecodeKey(data.Signature);
				// Public key from the assembly's strong name; null when the assembly is not
				// signed, which Validate reports with its own message.
				byte[] publicKeyBinary = typeof(LicenseValidator).Assembly.GetName().GetPublicKey();
				if (publicKeyBinary == null) {
					throw new Exception("NReco.PivotData.Extensions is not strongly signed");
				}
				byte[] ownerBytes = System.Text.Encoding.UTF8.GetBytes(data.Owner2);
				using (var rsa = new System.Security.Cryptography.RSACryptoServiceProvider()) {
					// ParsePublicKey runs outside the try below, so its exceptions are not
					// replaced by the invalid-key message.
					System.Security.Cryptography.RSAParameters rsaParams = ParsePublicKey(publicKeyBinary);
					// Keeps the imported public key out of any persistent key container.
					rsa.PersistKeyInCsp = false;
					rsa.ImportParameters(rsaParams);
					var sha1 = new System.Security.Cryptography.SHA1CryptoServiceProvider();
					try {
						// VerifyData hashes ownerBytes with SHA-1 and checks signatureBytes with
						// the imported RSA key. A false result is turned into an exception so that
						// it reaches the same catch as any cryptographic error.
						if (!rsa.VerifyData(ownerBytes, sha1, signatureBytes)) {
							throw new Exception();
						}
						// Adds the Base64 string length, not the decoded byte count, which is the
						// same measure GetDataLength uses.
						chars += data.Signature.Length;
                    } catch (Exception) {
						// Every failure inside the try, whether a false verification or an
						// exception from the provider, becomes the same invalid-key message.
						throw new Exception(invalidKeyMessage);
					}
				}
				// Written last, so a failed validation never replaces an earlier success with a
				// partial count.
				data.ValidatedLength = chars;
            }



            /// <summary>
            /// The trial service owner name only switches HelpUrl and ProductName and returns,
            /// leaving any stored key untouched. Any other owner replaces the stored pair before
            /// Validate runs, so Validate checks the new values and its exception propagates to
            /// SetLicenseKey.
            /// </summary>
            internal void Register(string owner, string key) {
				if (owner == "PivotDataService_TRIAL") {
                    HelpUrl = "https://www.toolkit-vendor.example/pivotdata_service.aspx";
                    ProductName = "PivotData Microservice Trial";
                    return;
				}
				data.Signature = key;
				data.Owner2 = owner;
				Validate();
			}

			/// <summary>
			/// Convert.FromBase64String throws FormatException on malformed text; any exception
			/// here is replaced by the invalid-key message.
			/// </summary>
			private byte[] DecodeKey(string key) {
				try {
					return Convert.FromBase64String(key);
				} catch {
					throw new Exception("Invalid license key");
				}
			}
           
			/// <summary>
			/// Reads a 1024-bit RSA public key from a strong-name public key blob. The offsets
			/// follow from the constants: 20 + 4 = 24 is where the RSA header begins, 24 + 4 = 28
			/// holds the 4-byte public exponent, and 32 starts the 128-byte modulus. The blob
			/// stores both numbers little-endian while RSAParameters expects big-endian, hence the
			/// two reversals. Null or empty input throws ArgumentNullException. A blob shorter than
			/// 160 bytes makes CopyBytes return null, and Array.Reverse then throws.
			/// </summary>
			private static System.Security.Cryptography.RSAParameters ParsePublicKey(byte[] keyBytes) {
				System.Security.Cryptography.RSAParameters r = new System.Security.Cryptography.RSAParameters();
				if (keyBytes == null || keyBytes.Length < 1) {
					throw new ArgumentNullException("keyBytes");
				}
				int blobOffset = PublicKeyHeaderLength + BlobHeaderLength;
				int rsaHeaderLength = 4;
				int exponentOffset = blobOffset + rsaHeaderLength;
				int exponentLength = 4;
				int modulusOffset = exponentOffset + exponentLength;
				int modulusLength = 128;
				r.Exponent = CopyBytes(keyBytes, exponentOffset, exponentLength);
				Array.Reverse(r.Exponent);
				r.Modulus = CopyBytes(keyBytes, modulusOffset, modulusLength);
				Array.Reverse(r.Modulus);
				return r;
			}

			/// <summary>
			/// Returns null instead of throwing when the buffer cannot supply count bytes from
			/// offset; otherwise returns a new array holding that slice.
			/// </summary>
			private static byte[] CopyBytes(byte[] buffer, int offset, int count) {
				if (buffer == null || buffer.Length < offset + count) {
					return null;
				}
				byte[] result = new byte[count];
				Buffer.BlockCopy(buffer, offset, result, 0, count);
				return result;
			}

			/// <summary>
			/// Value type, so copies returned by GetLicenseData are detached from the validator's
			/// field.
			/// </summary>
			internal struct LicenseData {
				internal string Owner2;

				/// <summary>
				/// Base64 key text; its string length, not its decoded size, counts toward
				/// ValidatedLength.
				/// </summary>
				internal string Signature;

				/// <summary>
				/// -1 until Validate succeeds, then Owner2.Length + Signature.Length.
				/// </summary>
				internal int ValidatedLength;
			}

		}


    }
}
