/*
 * Carries the loyalty service settings: client id and secret, endpoint URL strings, item comment,
 * the DTP and BKP fields and AutoCreateCust. Alongside them it holds the fields of an earning or
 * return points call: amount, exchange rate, outlet, reference numbers, value id, account number,
 * transaction id and adjustment type. Every property reads and writes the CommerceEntity indexer
 * under its column constant. Unlike the loyalty member entity, setters here keep null as given, so
 * any string getter can return null.
 */
namespace GalroNix.CommnerceRuntime
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Runtime.Serialization.Json;
    using System.Runtime.Serialization;
    using Microsoft.Dynamics.Commerce.Runtime.DataModel;

    /// <summary>
    /// Represents the loyalty service settings.
    /// </summary>
    public class GalroNixSetupContract : CommerceEntity
    {
        /// <summary>
        /// The setting columns share the MyValue prefix and are mixed case. Property lookups by
        /// column must use these exact strings.
        /// </summary>
        private const string MyValueClientIdColumn = "MyValueClientId"; 
        private const string MyValueClientSecretColumn = "MyValueClientSecret";
        private const string MyValueURLGetUserColumn = "MyValueURLGetUser";
        private const string MyValueURLGetUserPointColumn = "MyValueURLGetUserPoint";
        private const string MyValueURLCreateMyValueColumn = "MyValueURLCreateMyValue";
        private const string MyValueURLEarningPointColumn = "MyValueURLEarningPoint";
        private const string MyValueURLRedeemPointColumn = "MyValueURLRedeemPoint";
        /// <summary>
        /// Column and property both keep the spelling Refferal, so any other spelling is a
        /// different key.
        /// </summary>
        private const string MyValueURLRefferalColumn = "MyValueURLRefferal";
        private const string MyValueURLReturnColumn = "MyValueURLReturn";
        private const string MyValueItemCommentColumn = "MyValueItemComment";
        /// <summary>
        /// MyValueBKP backs the BKP property, declared last in the class. MyValueDTP backs DTP.
        /// Both property names drop the column prefix.
        /// </summary>
        private const string MyValueBKPColumn = "MyValueBKP";
        private const string MyValueDTPColumn = "MyValueDTP";
        /// <summary>
        /// Same string as the AutoCreateCust column of the loyalty member entity.
        /// </summary>
        private const string AutoCreateCustColumn = "AutoCreateCust";

        /// <summary>
        /// These names match the parameter names of the earning and return point requests in lower
        /// camel case. TransId is the exception, since it starts upper case.
        /// </summary>
        private const string AmountColumn = "amount";
        private const string ExchangeRateColumn = "exchangeRate";
        private const string OutletIDColumn = "outletID";
        private const string ReferenceNoColumn = "referenceNo";
        private const string ValueIDColumn = "valueID";
        private const string AccountNumColumn = "accountNum";
        private const string TransIdColumn = "TransId";
        private const string AdjustedReferenceNoColumn = "adjustedReferenceNo";
        private const string AdjustmentTypeColumn = "adjustmentType";


        /// <summary>
        /// Passes GalroNixSetupContract as the entity name. The member and invoice entities pass
        /// GalroNix and GalroNixInvoice instead.
        /// </summary>
        public GalroNixSetupContract() : base("GalroNixSetupContract")
        {
        }

        [DataMember]
        [Column(MyValueClientIdColumn)]
        public string MyValueClientId
        {
            get
            {
                return (string)base[GalroNixSetupContract.MyValueClientIdColumn];
            }
            set
            {
                // There is no null substitution here, so a null set reads back as null, unlike the
                // member entity's string setters.
                base[GalroNixSetupContract.MyValueClientIdColumn] = value;
            }
        }

        [DataMember]
        [Column(MyValueClientSecretColumn)]
        public string MyValueClientSecret
        {
            get
            {
                return (string)base[GalroNixSetupContract.MyValueClientSecretColumn];
            }
            set
            {
                // The secret is kept in the same indexer as every other field and is marked
                // DataMember, like the rest of the class.
                base[GalroNixSetupContract.MyValueClientSecretColumn] = value;
            }
        }

        /// <summary>
        /// The URL properties hold plain strings. Nothing here checks their form, so an empty or
        /// malformed address is stored as given.
        /// </summary>
        [DataMember]
        [Column(MyValueURLGetUserColumn)]
        public string MyValueURLGetUser
        {
            get
            {
                return (string)base[GalroNixSetupContract.MyValueURLGetUserColumn];
            }
            set
            {
                base[GalroNixSetupContract.MyValueURLGetUserColumn] = value;
            }
        }
        [DataMember]
        [Column(MyValueURLGetUserPointColumn)]
        public string MyValueURLGetUserPoint
        {
            get
            {
                return (string)base[GalroNixSetupContract.MyValueURLGetUserPointColumn];
            }
            set
            {
                base[GalroNixSetupContract.MyValueURLGetUserPointColumn] = value;
            }
        }
        [DataMember]
        [Column(MyValueURLCreateMyValueColumn)]
        public string MyValueURLCreateMyValue
        {
            get
            {
                return (string)base[GalroNixSetupContract.MyValueURLCreateMyValueColumn];
            }
            set
            {
                base[GalroNixSetupContract.MyValueURLCreateMyValueColumn] = value;
            }
        }
        [DataMember]
        [Column(MyValueURLEarningPointColumn)]
        public string MyValueURLEarningPoint
        {
            get
            {
                return (string)base[GalroNixSetupContract.MyValueURLEarningPointColumn];
            }
            set
            {
                base[GalroNixSetupContract.MyValueURLEarningPointColumn] = value;
            }
        }
        [DataMember]
        [Column(MyValueURLRedeemPointColumn)]
        public string MyValueURLRedeemPoint
        {
            get
            {
                return (string)base[GalroNixSetupContract.MyValueURLRedeemPointColumn];
            }
            set
            {
                base[GalroNixSetupContract.MyValueURLRedeemPointColumn] = value;
            }
        }
        [DataMember]
        [Column(MyValueURLRefferalColumn)]
        public string MyValueURLRefferal
        {
            get
            {
                return (string)base[GalroNixSetupContract.MyValueURLRefferalColumn];
            }
            set
            {
                base[GalroNixSetupContract.MyValueURLRefferalColumn] = value;
            }
        }
        /// <summary>
        /// MyValueURLReturn is one of the URL settings, like the earning and redeem ones, and is
        /// stored as given.
        /// </summary>
        [DataMember]
        [Column(MyValueURLReturnColumn)]
        public string MyValueURLReturn
        {
            get
            {
                return (string)base[GalroNixSetupContract.MyValueURLReturnColumn];
            }
            set
            {
                base[GalroNixSetupContract.MyValueURLReturnColumn] = value;
            }
        }
        /// <summary>
        /// Amount is an int, while the earning, populate-data and return requests take the amount
        /// as a string. The caller has to convert it, and an amount such as 10.5 cannot be held.
        /// </summary>
        [DataMember]
        [Column(AmountColumn)]
        public int Amount
        {
            get
            {
                // Convert.ToInt32, as AutoCreateCust uses, reads an unset value as 0.
                return Convert.ToInt32(base[GalroNixSetupContract.AmountColumn]);
            }
            set
            {
                // The int is stored as given. There is no zero branch as AutoCreateCust has, and
                // the boxed value is the same either way.
                base[GalroNixSetupContract.AmountColumn] = value;
            }
        }
        [DataMember]
        [Column(ExchangeRateColumn)]
        public int ExchangeRate
        {
            get
            {
                // The exchange rate is an int here while the requests carry it as a string; rates
                // with fractions cannot be held in this field. An unset value reads as 0.
                return Convert.ToInt32(base[GalroNixSetupContract.ExchangeRateColumn]);
            }
            set
            {
                // A caller holding the request's string rate must convert it to int before this
                // set. A value such as "15000" fits, while "1.25" does not.
                base[GalroNixSetupContract.ExchangeRateColumn] = value;
            }
        }
        /// <summary>
        /// The column key is outletID here, while the member entity stores its Outlet under
        /// OUTLETID.
        /// </summary>
        [DataMember]
        [Column(OutletIDColumn)]
        public string OutletID
        {
            get
            {
                return (string)base[GalroNixSetupContract.OutletIDColumn];
            }
            set
            {
                base[GalroNixSetupContract.OutletIDColumn] = value;
            }
        }
        /// <summary>
        /// ReferenceNo and AdjustedReferenceNo are separate columns. The return and earning
        /// requests carry both values, and each is stored as given.
        /// </summary>
        [DataMember]
        [Column(ReferenceNoColumn)]
        public string ReferenceNo
        {
            get
            {
                return (string)base[GalroNixSetupContract.ReferenceNoColumn];
            }
            set
            {
                base[GalroNixSetupContract.ReferenceNoColumn] = value;
            }
        }
        /// <summary>
        /// The column valueID differs in case from the member entity's VALUEID, so the two entities
        /// do not share this key.
        /// </summary>
        [DataMember]
        [Column(ValueIDColumn)]
        public string ValueID
        {
            get
            {
                return (string)base[GalroNixSetupContract.ValueIDColumn];
            }
            set
            {
                base[GalroNixSetupContract.ValueIDColumn] = value;
            }
        }
        [DataMember]
        [Column(AccountNumColumn)]
        public string AccountNum
        {
            get
            {
                return (string)base[GalroNixSetupContract.AccountNumColumn];
            }
            set
            {
                base[GalroNixSetupContract.AccountNumColumn] = value;
            }
        }
        /// <summary>
        /// TransId is stored under the key TransId, whereas the member entity stores its TransId
        /// under TRANSACTIONID.
        /// </summary>
        [DataMember]
        [Column(TransIdColumn)]
        public string TransId
        {
            get
            {
                return (string)base[GalroNixSetupContract.TransIdColumn];
            }
            set
            {
                base[GalroNixSetupContract.TransIdColumn] = value;
            }
        }
        [DataMember]
        [Column(AdjustedReferenceNoColumn)]
        public string AdjustedReferenceNo
        {
            get
            {
                return (string)base[GalroNixSetupContract.AdjustedReferenceNoColumn];
            }
            set
            {
                base[GalroNixSetupContract.AdjustedReferenceNoColumn] = value;
            }
        }
        /// <summary>
        /// AdjustmentType is a free string. Nothing here restricts its values or checks it against
        /// AdjustedReferenceNo.
        /// </summary>
        [DataMember]
        [Column(AdjustmentTypeColumn)]
        public string AdjustmentType
        {
            get
            {
                return (string)base[GalroNixSetupContract.AdjustmentTypeColumn];
            }
            set
            {
                base[GalroNixSetupContract.AdjustmentTypeColumn] = value;
            }
        }
        /// <summary>
        /// ItemComment maps to MyValueItemComment, so the property name drops the column prefix, as
        /// DTP and BKP also do.
        /// </summary>
        [DataMember]
        [Column(MyValueItemCommentColumn)]
        public string ItemComment
        {
            get
            {
                return (string)base[GalroNixSetupContract.MyValueItemCommentColumn];
            }
            set
            {
                base[GalroNixSetupContract.MyValueItemCommentColumn] = value;
            }
        }
        [DataMember]
        [Column(MyValueDTPColumn)]
        public string DTP
        {
            get
            {
                return (string)base[GalroNixSetupContract.MyValueDTPColumn];
            }
            set
            {
                base[GalroNixSetupContract.MyValueDTPColumn] = value;
            }
        }
        [DataMember]
        [Column(AutoCreateCustColumn)]
        public int AutoCreateCust
        {
            get
            {
                // A stored string must parse as a whole number, so "1" reads 1 while "yes" throws
                // FormatException. A stored null reads as 0.
                return Convert.ToInt32(base[GalroNixSetupContract.AutoCreateCustColumn]);
            }
            set
            {
                // Both branches store the given int, so zero and non-zero values end up in the
                // indexer in the same form.
                if (value == 0)
                {
                    base[GalroNixSetupContract.AutoCreateCustColumn] = 0;
                }
                else
                {
                    base[GalroNixSetupContract.AutoCreateCustColumn] = value;
                }
            }
        }
        [DataMember]
        [Column(MyValueBKPColumn)]
        public string BKP
        {
            get
            {
                // The cast throws InvalidCastException if something other than a string is stored
                // under MyValueBKP. A null reads back as null.
                return (string)base[GalroNixSetupContract.MyValueBKPColumn];
            }
            set
            {
                base[GalroNixSetupContract.MyValueBKPColumn] = value;
            }
        }
    }
}
