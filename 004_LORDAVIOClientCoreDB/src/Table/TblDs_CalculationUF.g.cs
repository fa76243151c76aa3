using LORDAVIO.Client.Database;
using System;

namespace LORDAVIO.Client.Core.DB.Table
{
    public class TblDs_CalculationUF : TableBase
    {
        public ColumnDefinition Id { get; private set; }
        public ColumnDefinition ColUserFieldBaseId { get; private set; }
        public ColumnDefinition ColTableName { get; private set; }
        public ColumnDefinition ColDisplayType { get; private set; }
        public ColumnDefinition ColCalculationFieldId { get; private set; }
        public ColumnDefinition ColOperatorType { get; private set; }
        public ColumnDefinition ColCriteriaValues { get; private set; }
        public ColumnDefinition ColDisplayAs { get; private set; }
        public ColumnDefinition ColLocationType { get; private set; }
        public ColumnDefinition ColIsSeparatorUsed { get; private set; }
        public ColumnDefinition ColDecimalPlaces { get; private set; }
        public ColumnDefinition ColConditionalFormattingType { get; private set; }
        public ColumnDefinition ColDateFactorUserfieldId { get; private set; }

        public TblDs_CalculationUF()
        {
            this.Name = "TblDs_CalculationUF";
            ICXColumnTypeFactory columnTypeFactory = CXDatabaseApplication.Current.ColumnTypeFactory;
            this.Id = this.AddColumn("Id", columnTypeFactory.Int32(), false, true, false, null);
            this.ColUserFieldBaseId = this.AddColumn("UserFieldBaseId", columnTypeFactory.Int32(), false, false, false, null);
            this.ColTableName = this.AddColumn("TableName", columnTypeFactory.String(), false, false, false, null);
            this.ColDisplayType = this.AddColumn("DisplayType", columnTypeFactory.Int32(), false, false, false, null);
            this.ColCalculationFieldId = this.AddColumn("CalculationFieldId", columnTypeFactory.Int32(), false, false, false, null);
            this.ColOperatorType = this.AddColumn("OperatorType", columnTypeFactory.Int32(), false, false, false, null);
            this.ColCriteriaValues = this.AddColumn("CriteriaValues", columnTypeFactory.String(), false, false, false, null);
            this.ColDisplayAs = this.AddColumn("DisplayAs", columnTypeFactory.Int32(), false, false, false, null);
            this.ColLocationType = this.AddColumn("LocationType", columnTypeFactory.Int32(), false, false, false, null);
            this.ColIsSeparatorUsed = this.AddColumn("IsSeparatorUsed", columnTypeFactory.Int32(), false, false, false, null);
            this.ColDecimalPlaces = this.AddColumn("DecimalPlaces", columnTypeFactory.Int32(), false, false, false, null);
            this.ColConditionalFormattingType = this.AddColumn("ConditionalFormattingType", columnTypeFactory.Int32(), false, false, false, null);
            this.ColDateFactorUserfieldId = this.AddColumn("DateFactorUserfieldId", columnTypeFactory.Int32(), false, false, false, null);
        }
    }
}
