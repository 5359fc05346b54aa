/*
 * Holds one record's values as plain strings, one public property per value, each wrapping a
 * private field. Every field starts as string.Empty, so a property that was never assigned reads
 * as an empty string rather than null. There is no logic, validation or conversion here: callers
 * fill the properties and read them back, and any parsing of numbers or dates is their job.
 */
using System.Windows.Forms;
using System.Data.SqlClient;

namespace LanveLin
{
    /// <summary>
    /// Instances are mutable and define no equality of their own, so two objects holding the same
    /// values still compare unequal with ==.
    /// </summary>
    public class DisplayTable
    {
        private string _PRow = string.Empty;
        public string PRow
        {
            get { return _PRow; }
            // The setter stores whatever it is given, null included, so the empty-string default
            // only holds until a caller assigns; code reading these properties after assignment
            // cannot assume non-null.
            set { _PRow = value; }
        }
        private string _PDate = string.Empty;
        /// <summary>
        /// PDate is also a string, so no date format is checked or normalised on assignment.
        /// </summary>
        public string PDate
        {
            get { return _PDate; }
            set { _PDate = value; }
        }
        private string _SName = string.Empty;
        public string SName
        {
            get { return _SName; }
            set { _SName = value; }
        }
        private string _Partno = string.Empty;
        public string Partno
        {
            get { return _Partno; }
            set { _Partno = value; }
        }
        private string _Qty = string.Empty;
        /// <summary>
        /// Qty is text like every other property; no range or numeric format is enforced, so a
        /// value such as "abc" or "-5" is stored as is.
        /// </summary>
        public string Qty
        {
            get { return _Qty; }
            set { _Qty = value; }
        }
        private string _Status = string.Empty;
        public string Status
        {
            get { return _Status; }
            set { _Status = value; }
        }
        private string _ActQty = string.Empty;
        public string ActQty
        {
            get { return _ActQty; }
            set { _ActQty = value; }
        }
        private string _IdPS = string.Empty;
        public string IdPS
        {
            get { return _IdPS; }
            set { _IdPS = value; }
        }
        private string _DRow = string.Empty;
        public string DRow
        {
            get { return _DRow; }
            set { _DRow = value; }
        }
        private string _serialNo = string.Empty;
        public string serialNo
        {
            get { return _serialNo; }
            set { _serialNo = value; }
        }
        private string _qtySerial = string.Empty;
        public string qtySerial
        {
            get { return _qtySerial; }
            set { _qtySerial = value; }
        }
        private string _statusSerial = string.Empty;
        public string statusSerial
        {
            get { return _statusSerial; }
            set { _statusSerial = value; }
        }
        private string _locationId = string.Empty;
        public string locationId
        {
            get { return _locationId; }
            set { _locationId = value; }
        }
        private string _QtySum = string.Empty;
        /// <summary>
        /// QtySum is not computed from Qty, ActQty or qtySerial; it holds only what a caller sets.
        /// </summary>
        public string QtySum
        {
            get { return _QtySum; }
            set { _QtySum = value; }
        }

        /// <summary>
        /// The kanban properties below follow the same pattern: independent strings with no link
        /// between them, so setting one does not change another.
        /// </summary>
        private string _kanbanCode = string.Empty;
        public string kanbanCode
        {
            get { return _kanbanCode; }
            set { _kanbanCode = value; }
        }

        private string _kanbanClass = string.Empty;
        public string kanbanClass
        {
            get { return _kanbanClass; }
            set { _kanbanClass = value; }
        }

        private string _remainderClass = string.Empty;
        public string remainderClass
        {
            get { return _remainderClass; }
            set { _remainderClass = value; }
        }

        private string _storeKanban = string.Empty;
        public string storeKanban
        {
            get { return _storeKanban; }
            set { _storeKanban = value; }
        }

        private string _pickupKanban = string.Empty;
        public string pickupKanban
        {
            get { return _pickupKanban; }
            set { _pickupKanban = value; }
        }

        private string _FGKanban = string.Empty;
        public string FGKanban
        {
            get { return _FGKanban; }
            set { _FGKanban = value; }
        }

        private string _tempKanban = string.Empty;
        public string tempKanban
        {
            get { return _tempKanban; }
            set { _tempKanban = value; }
        }

        private string _normalKanban = string.Empty;
        public string normalKanban
        {
            get { return _normalKanban; }
            set { _normalKanban = value; }
        }
    }
}
