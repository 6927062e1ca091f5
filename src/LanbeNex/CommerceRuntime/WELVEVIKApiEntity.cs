using System;
using System.Runtime.Serialization;
using Microsoft.Dynamics.Commerce.Runtime;
using Microsoft.Dynamics.Commerce.Runtime.Data;
using Microsoft.Dynamics.Commerce.Runtime.DataModel;
using Microsoft.Dynamics.Commerce.Runtime.DataServices.Messages;
using Microsoft.Dynamics.Commerce.Runtime.Services.Messages;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;


namespace LanbeNex.CommerceRuntime
{
    /// <summary>
    /// Represents an instance of the WELVEVIKApi child entity.
    /// </summary>
    public class WELVEVIKApiEntity : CommerceEntity
    {
        /// <summary>
        /// Keys into the property bag. They must match the Column attributes on the properties
        /// below.
        /// </summary>
        private const string IDColumn = "ID";
        private const string TRANSACTIONIDColumn = "TRANSACTIONID";
        private const string MYVALUEIDColumn = "MYVALUEID";
        private const string POINTColumn = "POINT";

        /// <summary>
        /// Initializes a new instance of the <see cref="WELVEVIKApiEntity"/> class.
        /// </summary>
        public WELVEVIKApiEntity()
            : base(entityName: "WELVEVIKApi")// Match with name of the Data Entity
        {
        }

        /// <summary>
        /// Gets or sets the Id
        /// </summary>
        [Key]
        [Column("ID")]
        [DataMember]
        public string ID
        {
            get { return (string)this[IDColumn]; }
            set { this[IDColumn] = value; }
        }

        /// <summary>
        ///  Gets or sets the TRANSACTIONID
        /// </summary>
        [Column("TRANSACTIONID")]
        [DataMember]
        public string TRANSACTIONID
        {
            get { return (string)this[TRANSACTIONIDColumn]; }
            set { this[TRANSACTIONIDColumn] = value; }
        }

        /// <summary>
        ///  Gets or sets the MYVALUEID
        /// </summary>
        [Column("MYVALUEID")]
        [DataMember]
        public string MYVALUEID
        {
            get { return (string)this[MYVALUEIDColumn]; }
            set { this[MYVALUEIDColumn] = value; }
        }

        /// <summary>
        ///  Gets or sets the POINT
        /// </summary>
        [Column("POINT")]
        [DataMember]
        public int POINT
        {
            get { return Convert.ToInt32(this[POINTColumn]); }
            set {
                // Zero points are stored as 0, so they read back as 0.
                if (value == 0)
                {
                    this[POINTColumn] = 0;
                }
                else
                {
                    this[POINTColumn] = value;
                }
            }
        }
    }
}
