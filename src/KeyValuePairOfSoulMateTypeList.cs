/*
 * Offers three relationship types with Japanese labels meaning cooperation, opposition and others,
 * and maps a type back to its label.
 */
using System;
using System.Collections.Generic;

namespace SoulLinkMap
{
    public class KeyValuePairOfSoulMateTypeList : List<KeyValuePair<string, SoulMateTypes>>
    {
        public KeyValuePairOfSoulMateTypeList()
        {
            this.Add(new KeyValuePair<string, SoulMateTypes>("協調", SoulMateTypes.COOPERATION));
            this.Add(new KeyValuePair<string, SoulMateTypes>("対立", SoulMateTypes.OPPOSITION));
            this.Add(new KeyValuePair<string, SoulMateTypes>("その他", SoulMateTypes.OTHERS));
        }
        /// <summary>
        /// Find returns a default pair when no entry matches, so an unlisted type yields a null key
        /// instead of throwing.
        /// </summary>
        public string GetKeyString(SoulMateTypes soulMateType)
        {
            KeyValuePair<string, SoulMateTypes> keyValuePair = this.Find(target => target.Value.Equals(soulMateType));
            return keyValuePair.Key;
        }
    }
}
