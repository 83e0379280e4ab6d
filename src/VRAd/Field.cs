/*
 * Holds one key/value pair that renders as a query fragment "key=escaped value"; the implicit
 * string conversion lets a Field be used wherever a string is expected.
 */
using UnityEngine;

namespace VRAd {
    [System.Serializable]
    public class Field {
        public string field;
        public string value;
        public Field(string key, string value) {
            field = key;
            this.value = value;
        }
        
        public Field(string key, object value) {
            field = key;
            // Throws if value is null.
            this.value = value.ToString();
        }

        /// <summary>
        /// True only when both key and value are non-empty.
        /// </summary>
        public bool IsSet {
            get {
                return !string.IsNullOrEmpty(field) && !string.IsNullOrEmpty(value);
            }
        }

        public static implicit operator string(Field f) {
            return f.ToString();
        }

        public override string ToString() {
            // Only the value is URL-escaped; the key is emitted as is.
            return field + "=" + WWW.EscapeURL(value);
        }

        public static Field Create(string key, string value) {
            return new Field(key, value);
        }
    }
}
