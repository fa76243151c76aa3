using System;
using System.Collections.Generic;

namespace LORDAVIO.Client.Connector.CXApi
{
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
	[System.SerializableAttribute()]
	[System.Runtime.Serialization.DataContractAttribute(Name="Budget", Namespace="http://schemas.datacontract.org/2004/07/LORDAVIO.Core.ContractAdmin.Objects")]
	public class Budget : LORDAVIO.Client.Connector.CXApi.CADocument {
		
		[System.Runtime.Serialization.OptionalFieldAttribute()]
		private System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.BudgetLineItem> BudgetLineItemListField;
		
		[System.Runtime.Serialization.OptionalFieldAttribute()]
		private LORDAVIO.Client.Connector.CXApi.BudgetNumberInfo NumberInfoField;
		
		public long NumberInfoId { 
			get {
				if (NumberInfo == null) return 0;
				return NumberInfo.Id;
			} 
			private set {
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.BudgetLineItem> BudgetLineItemList {
			get {
				return this.BudgetLineItemListField;
			}
			set {
				if ((object.ReferenceEquals(this.BudgetLineItemListField, value) != true)) {
					this.BudgetLineItemListField = value;
					this.RaisePropertyChanged("BudgetLineItemList");
				}
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public LORDAVIO.Client.Connector.CXApi.BudgetNumberInfo NumberInfo {
			get {
				return this.NumberInfoField;
			}
			set {
				if ((object.ReferenceEquals(this.NumberInfoField, value) != true)) {
					this.NumberInfoField = value;
					this.RaisePropertyChanged("NumberInfo");
				}
			}
		}
	}

	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
	[System.SerializableAttribute()]
	[System.Runtime.Serialization.DataContractAttribute(Name="BudgetForecast", Namespace="http://schemas.datacontract.org/2004/07/LORDAVIO.Core.ContractAdmin.Objects")]
	public class BudgetForecast : LORDAVIO.Client.Connector.CXApi.CALinkedDocument {
		
		[System.Runtime.Serialization.OptionalFieldAttribute()]
		private LORDAVIO.Client.Connector.CXApi.ForecastType ForecastTypeField;
		
		[System.Runtime.Serialization.OptionalFieldAttribute()]
		private System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.BudgetForecastLineItem> LineItemsField;
		
		public long BudgetLineItemId { 
			get {
				if (BudgetLineItem == null) return 0;
				return BudgetLineItem.Id;
			} 
			private set {
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public LORDAVIO.Client.Connector.CXApi.ForecastType ForecastType {
			get {
				return this.ForecastTypeField;
			}
			set {
				if ((this.ForecastTypeField.Equals(value) != true)) {
					this.ForecastTypeField = value;
					this.RaisePropertyChanged("ForecastType");
				}
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.BudgetForecastLineItem> LineItems {
			get {
				return this.LineItemsField;
			}
			set {
				if ((object.ReferenceEquals(this.LineItemsField, value) != true)) {
					this.LineItemsField = value;
					this.RaisePropertyChanged("LineItems");
				}
			}
		}
	}

	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
	[System.SerializableAttribute()]
	[System.Runtime.Serialization.DataContractAttribute(Name="BudgetForecastLineItem", Namespace="http://schemas.datacontract.org/2004/07/LORDAVIO.Core.ContractAdmin.Objects")]
	public class BudgetForecastLineItem : LORDAVIO.Client.Connector.CXApi.BudgetLinkLineItem {
		
		[System.Runtime.Serialization.OptionalFieldAttribute()]
		private LORDAVIO.Client.Connector.CXApi.SorForecastLineItem SorLineItemField;

		public long BudgetForecastId { get; set; }

		[System.Runtime.Serialization.DataMemberAttribute()]
		public LORDAVIO.Client.Connector.CXApi.SorForecastLineItem SorLineItem {
			get {
				return this.SorLineItemField;
			}
			set {
				if ((object.ReferenceEquals(this.SorLineItemField, value) != true)) {
					this.SorLineItemField = value;
					this.RaisePropertyChanged("SorLineItem");
				}
			}
		}
	}

	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
	[System.SerializableAttribute()]
	[System.Runtime.Serialization.DataContractAttribute(Name="BudgetLineItem", Namespace="http://schemas.datacontract.org/2004/07/LORDAVIO.Core.ContractAdmin.Objects")]
	public class BudgetLineItem : LORDAVIO.Client.Connector.CXApi.LineItemBase {
		
		[System.Runtime.Serialization.OptionalFieldAttribute()]
		private LORDAVIO.Client.Connector.CXApi.CACostCode CostCodeField;
		
		[System.Runtime.Serialization.OptionalFieldAttribute()]
		private LORDAVIO.Client.Connector.CXApi.BudgetLineItemNumberInfo NumberInfoField;
		
		[System.Runtime.Serialization.OptionalFieldAttribute()]
		private long SourceBudgetIdField;

        public long BudgetId { get; set; }

		public long NumberInfoId { 
			get {
				if (NumberInfo == null) return 0;
				return NumberInfo.Id;
			} 
			private set {
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public LORDAVIO.Client.Connector.CXApi.CACostCode CostCode {
			get {
				return this.CostCodeField;
			}
			set {
				if ((object.ReferenceEquals(this.CostCodeField, value) != true)) {
					this.CostCodeField = value;
					this.RaisePropertyChanged("CostCode");
				}
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public LORDAVIO.Client.Connector.CXApi.BudgetLineItemNumberInfo NumberInfo {
			get {
				return this.NumberInfoField;
			}
			set {
				if ((object.ReferenceEquals(this.NumberInfoField, value) != true)) {
					this.NumberInfoField = value;
					this.RaisePropertyChanged("NumberInfo");
				}
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public long SourceBudgetId {
			get {
				return this.SourceBudgetIdField;
			}
			set {
				if ((this.SourceBudgetIdField.Equals(value) != true)) {
					this.SourceBudgetIdField = value;
					this.RaisePropertyChanged("SourceBudgetId");
				}
			}
		}
	}

	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
	[System.SerializableAttribute()]
	[System.Runtime.Serialization.DataContractAttribute(Name="BudgetTransfer", Namespace="http://schemas.datacontract.org/2004/07/LORDAVIO.Core.ContractAdmin.Objects")]
	public class BudgetTransfer : LORDAVIO.Client.Connector.CXApi.CALinkedDocument {
		
		[System.Runtime.Serialization.OptionalFieldAttribute()]
		private LORDAVIO.Client.Connector.CXApi.BudgetLineItem BudgetLineItemToField;
		
		public long BudgetLineItemId { 
			get {
				if (BudgetLineItem == null) return 0;
				return BudgetLineItem.Id;
			} 
			private set {
			}
		}
		
		public long BudgetLineItemToId { 
			get {
				if (BudgetLineItemTo == null) return 0;
				return BudgetLineItemTo.Id;
			} 
			private set {
			}
		}
		
		[System.Runtime.Serialization.DataMemberAttribute()]
		public LORDAVIO.Client.Connector.CXApi.BudgetLineItem BudgetLineItemTo {
			get {
				return this.BudgetLineItemToField;
			}
			set {
				if ((object.ReferenceEquals(this.BudgetLineItemToField, value) != true)) {
					this.BudgetLineItemToField = value;
					this.RaisePropertyChanged("BudgetLineItemTo");
				}
			}
		}
	}

	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
	[System.SerializableAttribute()]
	[System.Runtime.Serialization.DataContractAttribute(Name="BudgetVariation", Namespace="http://schemas.datacontract.org/2004/07/LORDAVIO.Core.ContractAdmin.Objects")]
	public class BudgetVariation : LORDAVIO.Client.Connector.CXApi.CALinkedDocument {

        [System.Runtime.Serialization.OptionalFieldAttribute()]
		private System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.BudgetVariationLineItem> LineItemsField;
		
		public long BudgetLineItemId { 
			get {
				if (BudgetLineItem == null) return 0;
				return BudgetLineItem.Id;
			} 
			private set {
			}
		}
		
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<LORDAVIO.Client.Connector.CXApi.BudgetVariationLineItem> LineItems
        {
            get {
				return this.LineItemsField;
			}
			set {
				if ((object.ReferenceEquals(this.LineItemsField, value) != true)) {
					this.LineItemsField = value;
					this.RaisePropertyChanged("LineItems");
				}
			}
		}
	}

	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
	[System.SerializableAttribute()]
	[System.Runtime.Serialization.DataContractAttribute(Name="BudgetVariationLineItem", Namespace="http://schemas.datacontract.org/2004/07/LORDAVIO.Core.ContractAdmin.Objects")]
	public class BudgetVariationLineItem : LORDAVIO.Client.Connector.CXApi.BudgetLinkLineItem {
		public long BudgetVariationId { get; set; }
	}
}
