using System;

namespace RENTELIO.Types.Base
{
    /// <summary>
    /// Klass som endast innehåller ett id.
    /// </summary>
    [System.Serializable]
    public class IdObject
    {
        /// <summary>
        /// Id
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// True om detta är ett nyskapat item som ännu inte skapats i databasen
        /// </summary>
        public bool IsNewItem => Id == 0;

        /// <summary>
        /// True om detta är ett existerande item
        /// </summary>
        public bool IsExistingItem => !IsNewItem;

        /// <summary>
        /// Equal ids mean equal objects, so the hash uses the id alone and matches Equals.
        /// </summary>
        public override int GetHashCode() => Id;

        /// <summary>
        /// Any IdObject subclass with the same id counts as equal, whatever its other fields.
        /// </summary>
        public override bool Equals(object obj) => obj != null && obj is IdObject && Id == ((IdObject)obj).Id;

        public override string ToString() => Id.ToString();

        /// <summary>
        /// Innehåller Id och timestamp
        /// </summary>
        [System.Serializable]
        public class IdTimestamp : IdObject
        { 
            /// <summary>
            /// Genererad ID nyckel
            /// </summary>
            public Key Key => Key.Create(Id, Timestamp);
            /// <summary>
            /// Timestamp för ändring
            /// </summary>
            public byte[] Timestamp { get; set; }
        }
    }
}
