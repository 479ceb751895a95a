/*
 * Keeps the voices of one word under keys 1 to 4, built from a list of resource IDs, and reports
 * whether any of them has a resource.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Program.Scripts.Domains.Word
{
    /**
     * 発声する文字列にそれぞれひもづけられる音声リソースのマスターデータです
     * 最大4つまで音声をひもづけることができるので、 Listではなく Dictionary で管理します
     */
    public class VoiceDictionary : IEnumerable<KeyValuePair<int, Voice>>
    {
        readonly Dictionary<int, Voice> _voiceDict;

        VoiceDictionary(Dictionary<int, Voice> voiceDict)
        {
            _voiceDict = voiceDict;
        }

        /**
         * ワードとひもづく音声リソース配列でVoiceの辞書を作成します
         */
        public static VoiceDictionary FromWordIDAndResourceIDs(ID wordID, IList<string> voiceResourceIDs)
        {
            // Key n uses list entry n-1, so the list needs at least four entries or the indexer
            // throws. Null or empty entries still get a Voice, but its Exists returns false.
            var voiceDict = Enumerable.Range(1, 4)
                .ToDictionary(
                    index => index,
                    index => new Voice(wordID, index, voiceResourceIDs[index - 1]));
            return new VoiceDictionary(voiceDict);
        }

        /// <summary>
        /// Returns true as soon as one voice has a non-empty resource ID, and false when none do.
        /// </summary>
        public bool Any()
        {
            foreach (var kvPair in _voiceDict)
            {
                if (kvPair.Value.Exists())
                {
                    return true;
                }
            }

            return false;
        }
        
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
        
        /// <summary>
        /// Enumerates the underlying dictionary directly, so callers get the key and voice pairs,
        /// including voices that do not exist.
        /// </summary>
        public IEnumerator<KeyValuePair<int, Voice>> GetEnumerator()
        {
            return _voiceDict.GetEnumerator();
        }
    }
}
