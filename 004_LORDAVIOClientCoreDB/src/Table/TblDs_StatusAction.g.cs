using LORDAVIO.Client.Database;
using System;

namespace LORDAVIO.Client.Core.DB.Table
{
    public class TblDs_StatusAction : TableBase
    {
        public ColumnDefinition ColId { get; private set; }
        public ColumnDefinition ColType { get; private set; }
        public ColumnDefinition ColStatus { get; private set; }
        public ColumnDefinition ColDisplayText { get; private set; }
        public ColumnDefinition ColPrjDocSettingDocStatusId { get; private set; }
        public ColumnDefinition ColIsIconIncluede { get; private set; }
        public ColumnDefinition ColIconName { get; private set; }
        public ColumnDefinition ColTheme { get; private set; }
        public ColumnDefinition ColHasStatusCri { get; private set; }
        public ColumnDefinition ColStatusValue { get; private set; }
        public ColumnDefinition ColStatusCrterionType { get; private set; }
        public ColumnDefinition ColHasAttentionCri { get; private set; }
        public ColumnDefinition ColAttentionValue { get; private set; }
        public ColumnDefinition ColOperatorType { get; private set; }
        public ColumnDefinition ColAttentionCrterionType { get; private set; }
        public ColumnDefinition ColUFCriterion { get; private set; }
        public ColumnDefinition ColHasInfoCri { get; private set; }
        public ColumnDefinition ColInfoValue { get; private set; }
        public ColumnDefinition ColInfoCrterionType { get; private set; }
        public ColumnDefinition ColInfoOperatorType { get; private set; }
        public ColumnDefinition ColHasDueDateCri { get; private set; }
        public ColumnDefinition ColDueDateValue { get; private set; }
        public ColumnDefinition ColDueDateCrterionType { get; private set; }
        public ColumnDefinition ColFormWorkflowId { get; private set; }

        public TblDs_StatusAction()
        {
            this.Name = "TblDs_StatusAction";
            ICXColumnTypeFactory columnTypeFactory = CXDatabaseApplication.Current.ColumnTypeFactory;
            this.ColId = this.AddColumn("Id", columnTypeFactory.Int32(), false, true, false, null);
            this.ColType = this.AddColumn("Type", columnTypeFactory.Int32(), false, false, false, null);
            this.ColStatus = this.AddColumn("Status", columnTypeFactory.Int32(), false, false, false, null);
            this.ColDisplayText = this.AddColumn("DisplayText", columnTypeFactory.String(), false, false, false, null);
            this.ColPrjDocSettingDocStatusId = this.AddColumn("PrjDocSettingDocStatusId", columnTypeFactory.Int32(), false, false, false, null);
            this.ColIsIconIncluede = this.AddColumn("IsIconInclude", columnTypeFactory.Boolean(), false, false, false, null);
            this.ColIconName = this.AddColumn("IconName", columnTypeFactory.String(), false, false, false, null);
            this.ColTheme = this.AddColumn("Theme", columnTypeFactory.Int32(), false, false, false, null);
            this.ColHasStatusCri = this.AddColumn("HasStatusCri", columnTypeFactory.Boolean(), false, false, false, null);
            this.ColStatusValue = this.AddColumn("StatusValue", columnTypeFactory.String(), false, false, false, null);
            this.ColHasAttentionCri = this.AddColumn("HasAttentionCri", columnTypeFactory.Boolean(), false, false, false, null);
            this.ColAttentionValue = this.AddColumn("AttentionValue", columnTypeFactory.String(), false, false, false, null);
            this.ColOperatorType = this.AddColumn("OperatorType", columnTypeFactory.Int32(), false, false, false, null);
            this.ColStatusCrterionType = this.AddColumn("StatusCrterionType", columnTypeFactory.Int32(), false, false, false, null);
            this.ColAttentionCrterionType = this.AddColumn("AttentionCrterionType", columnTypeFactory.Int32(), false, false, false, null);
            this.ColUFCriterion = this.AddColumn("UFCriterion", columnTypeFactory.String(), false, false, false, null);
            this.ColHasInfoCri = this.AddColumn("HasInfoCri", columnTypeFactory.Boolean(), false, false, false, null);
            this.ColInfoValue = this.AddColumn("InfoValue", columnTypeFactory.String(), false, false, false, null);
            this.ColInfoOperatorType = this.AddColumn("InfoOperatorType", columnTypeFactory.Int32(), false, false, false, null);
            this.ColInfoCrterionType = this.AddColumn("InfoCrterionType", columnTypeFactory.Int32(), false, false, false, null);
            this.ColHasDueDateCri = this.AddColumn("HasDueDateCri", columnTypeFactory.Boolean(), false, false, false, null);
            this.ColDueDateValue = this.AddColumn("DueDateValue", columnTypeFactory.String(), false, false, false, null);
            this.ColDueDateCrterionType = this.AddColumn("DueDateCrterionType", columnTypeFactory.Int32(), false, false, false, null);
            this.ColFormWorkflowId = this.AddColumn("FormWorkflowId", columnTypeFactory.Int32(), false, false, false, null);
        }
    }
}
