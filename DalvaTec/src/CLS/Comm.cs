/*
 * Maps an application form key (a form code, optionally followed by an applicant category) to XML
 * tag names. These tags locate party names, agent names, party IDs, the case title and the DTD
 * file name. Each public Find method passes the key to Prefixes, which looks up the category in
 * RepTypes and otherwise falls back to FormParties or ContactParties. Tags then joins every prefix
 * with every suffix. No method here writes to the static tables, so each call depends only on its
 * arguments.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DalvaTec.CLS
{
    /// <summary>
    /// 申請書代碼(+申請人分類)對應XML標籤
    /// </summary>
    public static class Comm
    {
        /// <summary>
        /// 申請人分類 → 關係人標籤字首、其代理人標籤字首(同 Creator_S050XML 的對應)
        /// </summary>
        private static readonly Dictionary<string, string[][]> RepTypes = new Dictionary<string, string[][]>
        {
            { "受讓人", new[] { new[] { "as" }, new[] { "agas" } } },
            { "讓與人", new[] { new[] { "ass" }, new[] { "agass" } } },
            { "授權人", new[] { new[] { "au" }, new[] { "agau" } } },
            { "授權人(商標權人)", new[] { new[] { "au" }, new[] { "agau" } } },
            { "授權人(原授權登記案之被授權人)", new[] { new[] { "au" }, new[] { "agau" } } },
            { "授權人(原再授權登記案之授權人)", new[] { new[] { "au" }, new[] { "agau" } } },
            { "被授權人", new[] { new[] { "toau" }, new[] { "agtoau" } } },
            { "被授權人(再授權使用人)", new[] { new[] { "toau" }, new[] { "agtoau" } } },
            { "意見提交人", new[] { new[] { "sub" }, new[] { "ag" } } },
            { "原被授權人", new[] { new[] { "otoau" }, new[] { "agotoau" } } },
            { "再被授權人", new[] { new[] { "atoau" }, new[] { "agatoau" } } },
            { "受託人", new[] { new[] { "tr" }, new[] { "agtr" } } },
            { "委託人", new[] { new[] { "appo" }, new[] { "agappo" } } },
            { "質權人", new[] { new[] { "ple" }, new[] { "agple" } } },
            { "出質人", new[] { new[] { "pledo" }, new[] { "agpledo" } } },
            { "繼承人", new[] { new[] { "inh" }, new[] { "ag" } } },
        };

        /// <summary>
        /// 未列出的分類：申請書只有申請人、代理人；基本資料表則列出各關係人
        /// </summary>
        private static readonly string[][] FormParties = { new[] { "ap" }, new[] { "ag" } };
        /// <summary>
        /// Fallback for the ID lookups: element 0 holds party prefixes and element 1 agent
        /// prefixes. With no listed category, FindApplicantIDs returns ten tags, from "ap-tw-iid"
        /// through "ple-tw-iid".
        /// </summary>
        private static readonly string[][] ContactParties = { new[] { "ap", "chap", "as", "ass", "inh", "op", "ra", "ca", "sub", "ple" }, new[] { "ag", "agas", "agass", "agple" } };

        /// <summary>
        /// 專利名稱標籤：申請書名稱中最後出現的專利種類(如「新型改請發明」為發明)
        /// </summary>
        private static readonly string[][] TitleTags =
        {
            new[] { "發明", "invention-title-tw" },
            new[] { "新型", "utility-title-tw" },
            new[] { "設計", "design-title-tw" },
        };

        /// <summary>
        /// DTD檔名(不含副檔名)：共用DTD的申請書根節點，其餘以根節點為名(同 Importer_Folder.getFileName)
        /// </summary>
        private static readonly Dictionary<string, string[]> Dtds = new Dictionary<string, string[]>
        {
            { "authorize-trademark-application", new[] { "cancel-authorize-trademark-application", "cancel-reauthorize-trademark-application", "reauthorize-trademark-application" } },
            { "certification-mark", new[] { "color-certification-mark", "sound-certification-mark", "three-d-certification-mark" } },
            { "collective-membership-mark", new[] { "color-collective-membership-mark", "sound-collective-membership-mark", "three-d-collective-membership-mark" } },
            { "trademark-application", new[] { "color-mark-application", "hologram-trademark-application", "motion-marks-application", "others-mark-application", "sound-mark-application", "three-d-mark-application" } },
            { "design-application", new[] { "derivative-design-application", "derivative-to-design-application", "design-to-derivative-application", "invention-to-design-application", "separation-derivative-application", "separation-design-application", "utility-to-design-application" } },
            { "utility-application", new[] { "design-to-utility-application", "invention-to-utility-application", "separation-utility-application" } },
            { "patent-simple-A", new[] { "patent-simple-A-agent-register-change", "patent-simple-A-new-creation", "patent-simple-A-third-party-opinion" } },
            { "invention-application", new[] { "separation-invention-application", "utility-to-invention-application" } },
            { "collective-trademark", new[] { "color-collective-trademark", "sound-collective-trademark", "three-d-collective-trademark" } },
            { "utility-model-specification", new[] { "utility-specification" } },
        };

        /// <summary>
        /// 本申請案名稱的標籤：商標為商標名稱，專利依申請書名稱的專利種類
        /// </summary>
        public static string FindAppName(string appCode, string twNameShort)
        {
            // A null code is not treated as a trademark, so it falls through to the patent title
            // logic.
            if (appCode != null && appCode.StartsWith("T"))
            {
                return "tmark-name";
            }
            // Sorting by last position puts the word that appears latest at the end. For "新型改請發明",
            // 新型 is at 0, 發明 at 4 and 設計 at -1, so 發明 wins and the result is invention-title-tw.
            string[] tag = TitleTags.OrderBy(t => (twNameShort ?? "").LastIndexOf(t[0], StringComparison.Ordinal)).Last();
            // When none of the words occur, all three positions tie at -1 and the stable sort
            // leaves 設計 last. The Contains check then returns patent-title-tw instead of
            // design-title-tw.
            return (twNameShort ?? "").Contains(tag[0]) ? tag[1] : "patent-title-tw";
        }

        /// <summary>
        /// 申請書中申請人名稱標籤，key=申請書代碼+申請人分類
        /// </summary>
        public static string[] FindApplicants(string key)
        {
            // The "simple" text is placed directly before the prefix. For the category 受讓人, the
            // result is "simpleas-tw-name" and "simpleas-tw-comname".
            return Tags(Prefixes(key, FormParties)[0], "simple", "-tw-name", "-tw-comname");
        }

        /// <summary>
        /// 申請書中代理人名稱標籤，key=申請書代碼+申請人分類
        /// </summary>
        public static string[] FindAgents(string key)
        {
            // Both 意見提交人 and 繼承人 map to the plain "ag" prefix, so both give "simpleag-tw-name".
            return Tags(Prefixes(key, FormParties)[1], "simple", "-tw-name");
        }

        /// <summary>
        /// 基本資料表中申請人ID標籤
        /// </summary>
        public static string[] FindApplicantIDs(string key)
        {
            // ID tags have no leading text. For example, 受讓人 gives "as-tw-iid".
            return Tags(Prefixes(key, ContactParties)[0], "", "-tw-iid");
        }

        /// <summary>
        /// 基本資料表中代理人ID標籤
        /// </summary>
        public static string[] FindAgentsIDs(string key)
        {
            return Tags(Prefixes(key, ContactParties)[1], "", "-tw-iid");
        }

        /// <summary>
        /// 申請書根節點所用的DTD檔名(不含.dtd)
        /// </summary>
        public static string FindDtd(string appRoot)
        {
            foreach (KeyValuePair<string, string[]> dtd in Dtds)
            {
                // Returns the first shared DTD whose list contains the root; each root appears in
                // only one list.
                if (dtd.Value.Contains(appRoot)) return dtd.Key;
            }
            // A root that is not in any list is itself the DTD name, including roots that are
            // dictionary keys.
            return appRoot;
        }

        private static string[][] Prefixes(string key, string[][] others)
        {
            // 申請書代碼為前5碼，其後為申請人分類
            string repType = key != null && key.Length > 5 ? key.Substring(5) : "";
            string[][] prefixes;
            // The lookup needs an exact match. A null key, a key of five characters or fewer, or
            // an unlisted category selects the fallback table, and the shared static array is
            // returned as is.
            return RepTypes.TryGetValue(repType, out prefixes) ? prefixes : others;
        }

        private static string[] Tags(string[] prefixes, string pre, params string[] suffixes)
        {
            // Output is grouped by prefix and then by suffix. For example, prefixes {as} with
            // suffixes {-tw-name, -tw-comname} give two tags in that order.
            return prefixes.SelectMany(p => suffixes.Select(s => pre + p + s)).ToArray();
        }
    }
}
