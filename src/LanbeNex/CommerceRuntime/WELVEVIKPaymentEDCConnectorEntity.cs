/*
 * Defines a property-bag entity bound to "WELVEVIKConnectorRegisterPaymentEDCView" and keyed by a
 * string Id. It holds nine string columns, among them baud rate, COM, wait time, wait loop and DLL
 * path. Each property reads and writes the base CommerceEntity indexer under an upper-case column
 * constant that matches its Column attribute. Values that look numeric are still kept as strings,
 * so any parsing falls to whoever consumes the entity.
 */
namespace LanbeNex.CommerceRuntime
{
    using System.ComponentModel.DataAnnotations;
    using System.Runtime.Serialization;
    using Microsoft.Dynamics.Commerce.Runtime.ComponentModel.DataAnnotations;
    using Microsoft.Dynamics.Commerce.Runtime.DataModel;

    /// <summary>
    /// Entity for the payment EDC connector registration view.
    /// </summary>
    public class WELVEVIKPaymentEDCConnectorEntity : CommerceEntity
    {
        /// <summary>
        /// Identifier of extension entity.
        /// </summary>
        private const string IdColumn = "ID";
        /// <summary>
        /// Each constant repeats the name in its property's Column attribute; both must stay equal
        /// for a property to use the key its attribute names.
        /// </summary>
        private const string ConnectorIdColumn = "CONNECTORID";
        private const string NameColumn = "NAME";
        private const string BaudRateColumn = "BAUDRATE";
        private const string ComColumn = "COM";
        private const string TerminalIdColumn = "TERMINALID";
        private const string WaitTimeColumn = "WAITTIME";
        private const string WaitLoopColumn = "WAITLOOP";
        private const string DLLPathColumn = "DLLPATH";

        /// <summary>
        /// Initializes a new instance of the <see cref="WELVEVIKPaymentEDCConnectorEntity"/> class.
        /// </summary>
        public WELVEVIKPaymentEDCConnectorEntity()
            : base("WELVEVIKConnectorRegisterPaymentEDCView")
        {
        }

        /// <summary>
        /// Gets or sets the connector registration id.
        /// </summary>
        [Key]
        [DataMember]
        [Column("ID")]
        public string Id
        {
            get
            {
                // A direct cast: a null value comes back as null, and a value of any other type
                // throws InvalidCastException.
                return (string)this[IdColumn];
            }

            set
            {
                this[IdColumn] = value;
            }
        }

        [DataMember]
        [Column("CONNECTORID")]
        public string ConnectorId
        {
            get
            {
                return (string)this[ConnectorIdColumn];
            }

            set
            {
                this[ConnectorIdColumn] = value;
            }
        }

        [DataMember]
        [Column("NAME")]
        public string Name
        {
            get
            {
                return (string)this[NameColumn];
            }

            set
            {
                this[NameColumn] = value;
            }
        }

        [DataMember]
        [Column("BAUDRATE")]
        public string BaudRate
        {
            get
            {
                // Kept as text, so a baud rate arrives as a string such as "9600" and is neither
                // parsed nor range-checked here.
                return (string)this[BaudRateColumn];
            }

            set
            {
                this[BaudRateColumn] = value;
            }
        }

        [DataMember]
        [Column("COM")]
        public string Com
        {
            get
            {
                return (string)this[ComColumn];
            }

            set
            {
                this[ComColumn] = value;
            }
        }

        [DataMember]
        [Column("TERMINALID")]
        public string TerminalId
        {
            get
            {
                // The connector service sends the terminal id to the head office but does not fill
                // this property from the result, so it stays unset on entities built there.
                return (string)this[TerminalIdColumn];
            }

            set
            {
                this[TerminalIdColumn] = value;
            }
        }

        [DataMember]
        [Column("WAITTIME")]
        public string WaitTime
        {
            get
            {
                // Like WaitLoop below, this is kept as a string and is neither parsed nor
                // validated when set.
                return (string)this[WaitTimeColumn];
            }

            set
            {
                this[WaitTimeColumn] = value;
            }
        }

        [DataMember]
        [Column("WAITLOOP")]
        public string WaitLoop
        {
            get
            {
                return (string)this[WaitLoopColumn];
            }

            set
            {
                this[WaitLoopColumn] = value;
            }
        }

        [DataMember]
        [Column("DLLPATH")]
        public string DLLPath
        {
            get
            {
                // A string path that is stored without any check that it is well formed or that a
                // file exists there.
                return (string)this[DLLPathColumn];
            }

            set
            {
                this[DLLPathColumn] = value;
            }
        }

    }
}
