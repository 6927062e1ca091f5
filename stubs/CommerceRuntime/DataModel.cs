// Stand-in of the commerce runtime SDK's data model (namespace Microsoft.Dynamics.Commerce.Runtime.DataModel): the
// entity bag and the entities, settings and enums that src/ calls, with only the members it calls.
namespace Microsoft.Dynamics.Commerce.Runtime.DataModel
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;

    public abstract class CommerceEntity
    {
        // Keys compare case-insensitively: PostgreSQL returns column names in lower case.
        private readonly Dictionary<string, object> values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        protected CommerceEntity(string entityName)
        {
        }

        public IList<CommerceProperty> ExtensionProperties { get; } = new List<CommerceProperty>();

        /// <summary>Gets the values the entity holds, as the host writes them back.</summary>
        public IReadOnlyDictionary<string, object> Values
        {
            get { return this.values; }
        }

        public object this[string key]
        {
            get { return this.values.TryGetValue(key, out object value) ? value : null; }
            set { this.values[key] = value; }
        }
    }

    public class QueryResultSettings
    {
        public static QueryResultSettings SingleRecord
        {
            get { return new QueryResultSettings { Paging = new PagingInfo(1) }; }
        }

        public static QueryResultSettings FirstRecord
        {
            get { return new QueryResultSettings { Paging = new PagingInfo(1) }; }
        }

        public static QueryResultSettings AllRecords
        {
            get { return new QueryResultSettings(); }
        }

        /// <summary>Gets or sets the rows a query asks; null for all.</summary>
        public PagingInfo Paging { get; set; }
    }

    public class PagingInfo
    {
        public PagingInfo(long top)
        {
            this.Top = top;
        }

        public long Top { get; private set; }
    }

    public class CommerceProperty
    {
        public string Key { get; set; }

        public CommercePropertyValue Value { get; } = new CommercePropertyValue();
    }

    public class CommercePropertyValue
    {
        public int? IntegerValue { get; set; }
    }

    public enum CalculationModes
    {
        Totals,
    }

    public enum SalesTransactionType
    {
        Sales,
        Payment,
        CustomerOrderInvoiceRemainder,
    }

    public enum TransactionStatus
    {
        Normal,
        OnHold,
        Return,
    }

    public class SalesTransaction : CommerceEntity
    {
        public SalesTransaction()
            : base("SalesTransaction")
        {
        }

        public string Id { get; set; }

        public string TerminalId { get; set; }

        public string StoreId { get; set; }

        public string ReceiptId { get; set; }

        public string Comment { get; set; }

        public bool IsTaxIncludedInPrice { get; set; }

        public decimal SubtotalAmountWithoutTax { get; set; }

        public decimal SubtotalAmount { get; set; }

        public decimal AmountPaid { get; set; }

        public decimal TotalDiscount { get; set; }

        public decimal TaxAmount { get; set; }

        public SalesTransactionType TransactionType { get; set; }

        public IList<SalesLine> SalesLines { get; set; } = new List<SalesLine>();

        public ReadOnlyCollection<SalesLine> ActiveSalesLines
        {
            get { return this.SalesLines.Where(line => !line.IsVoided).ToList().AsReadOnly(); }
        }

        public IList<TenderLine> TenderLines { get; set; } = new List<TenderLine>();

        public ReadOnlyCollection<TenderLine> ActiveTenderLines
        {
            // This stub returns every tender line, voided ones included, whereas the SDK's
            // ActiveTenderLines leaves out voided lines.
            get { return this.TenderLines.ToList().AsReadOnly(); }
        }

        public IList<ReasonCodeLine> ReasonCodeLines { get; set; } = new List<ReasonCodeLine>();
    }

    public class SalesOrder : SalesTransaction
    {
    }

    public class SalesLine : CommerceEntity
    {
        public SalesLine()
            : base("SalesLine")
        {
        }

        public decimal LineNumber { get; set; }

        public decimal Quantity { get; set; }

        public decimal Price { get; set; }

        public decimal NetAmount { get; set; }

        public decimal DiscountAmount { get; set; }

        public decimal TaxAmount { get; set; }

        public string ItemTaxGroupId { get; set; }

        public string Comment { get; set; }

        public bool IsVoided { get; set; }

        public TransactionStatus Status { get; set; }

        public string SalesTaxGroupId { get; set; }

        public string TaxOverrideCode { get; set; }

        public Collection<TaxLine> TaxLines { get; set; } = new Collection<TaxLine>();
    }

    public class TaxLine : CommerceEntity
    {
        public TaxLine()
            : base("TaxLine")
        {
        }

        public decimal SaleLineNumber { get; set; }

        public decimal Amount { get; set; }

        public string TaxCode { get; set; }

        public string TransactionId { get; set; }

        public string TerminalId { get; set; }

        public string StoreId { get; set; }

        public bool IsIncludedInPrice { get; set; }

        public bool IsExempt { get; set; }
    }

    public class TenderLine : CommerceEntity
    {
        public TenderLine()
            : base("TenderLine")
        {
        }

        public bool IsChangeLine { get; set; }

        public string TenderTypeId { get; set; }
    }

    /// <summary>A reason code line, read from the database: its values stand in the bag.</summary>
    public class ReasonCodeLine : CommerceEntity
    {
        public ReasonCodeLine()
            : base("ReasonCodeLine")
        {
        }

        public string Information
        {
            get { return (string)this["INFORMATION"]; }
            set { this["INFORMATION"] = value; }
        }
    }

    /// <summary>An item barcode, read from the database: its values stand in the bag.</summary>
    public class ItemBarcode : CommerceEntity
    {
        public ItemBarcode()
            : base("ItemBarcode")
        {
        }

        /// <summary>
        /// These ItemBarcode properties are write-only in this stub, unlike the SDK's ItemBarcode,
        /// whose properties can also be read.
        /// </summary>
        public string ItemId
        {
            set { this["ITEMID"] = value; }
        }

        public string BarcodeSetupId
        {
            set { this["BARCODESETUPID"] = value; }
        }

        public string ItemBarcodeValue
        {
            set { this["ITEMBARCODE"] = value; }
        }

        public string UnitId
        {
            set { this["UNITID"] = value; }
        }

        public string Description
        {
            set { this["DESCRIPTION"] = value; }
        }

        public long RecordId
        {
            set { this["RECID"] = value; }
        }
    }

    /// <summary>A card type of the channel, read from the database.</summary>
    public class CardTypeInfo : CommerceEntity
    {
        public CardTypeInfo()
            : base("CardTypeInfo")
        {
        }
    }

    /// <summary>The point-of-sale cart; only the members src/ calls.</summary>
    public class Cart : CommerceEntity
    {
        public Cart()
            : base("Cart")
        {
        }

        public string Id
        {
            get { return (string)this["Id"]; }
            set { this["Id"] = value; }
        }

        public string Comment
        {
            get { return (string)this["Comment"]; }
            set { this["Comment"] = value; }
        }
    }

    public class CustomerOrder : CommerceEntity
    {
        public CustomerOrder()
            : base("CustomerOrder")
        {
        }
    }

    public class AuditEvent : CommerceEntity
    {
        public AuditEvent()
            : base("AuditEvent")
        {
        }
    }

    public class ExtensionPackageDefinition
    {
        public string Name { get; set; }

        public string Publisher { get; set; }

        public bool IsEnabled { get; set; }
    }

    public class DeviceConfiguration
    {
        public string StoreNumber { get; set; }

        public string TerminalId { get; set; }

        public string InventLocationId { get; set; }
    }

    public class ChannelConfiguration
    {
        public string InventLocationDataAreaId { get; set; }

        public long RecordId { get; set; }
    }
}

namespace Microsoft.Dynamics.Commerce.Runtime.DataModel.ExtensionProperties
{
    /// <summary>Imported by src/ with nothing used from it.</summary>
    internal static class NamespaceMarker
    {
    }
}
