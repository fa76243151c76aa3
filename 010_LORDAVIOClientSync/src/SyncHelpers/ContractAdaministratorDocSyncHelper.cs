/*
 * Downloads contract-administration documents by id through CXApplication.ServiceManager and
 * stores them locally through IContractAdaministratorService. Every method follows the same steps.
 * It fetches the documents for the helper's request item and returns an empty result if the server
 * sends nothing. Otherwise it opens one database transaction, links line items that have no parent
 * id to their document, saves each non-null document and commits. The returned counts are fixed at
 * one finished item, however many documents were saved.
 */
using System.Collections.Generic;
using System.Linq;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core.ContractAdaministrator;
using LORDAVIO.Client.QueueManager;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Database;

namespace LORDAVIO.Client.Sync.SyncHelpers
{
	public class ContractAdaministratorDocSyncHelper : SyncHelperBase
	{
		/// <summary>
		/// Resolved once, when the helper instance is created, and shared by all save calls of that
		/// instance.
		/// </summary>
		private IContractAdaministratorService service = Ioc.Resolve<IContractAdaministratorService>();

		public ContractAdaministratorDocSyncHelper(RequestItem requestItem)
			: base(requestItem)
		{
		}

		/// <summary>
		/// Budgets are fetched for the ids given; the array is copied to a list for the service
		/// call.
		/// </summary>
		public SyncResultItem GetBudgetDocuments(long[] documentIds)
		{
			SyncResultItem syncResultItem = new SyncResultItem();
			IList<Budget> budgets = CXApplication.ServiceManager.GetBudgets(_requestItem, documentIds.ToList());
			// A null or empty reply returns the result with its counts left at their defaults, and
			// no transaction is opened.
			if (budgets == null || !budgets.Any())
			{
				return syncResultItem;
			}
			// All documents share one transaction, and Commit is reached only if every save
			// returns without throwing.
			using (ITransactionWrapper transactionWrapper = CXDatabaseApplication.Current.TransactionScope.BeginTransaction())
			{
				foreach (Budget item in budgets)
				{
					if (item != null)
					{
						foreach (BudgetLineItem budgetLineItem in item.BudgetLineItemList)
						{
							// A line item whose BudgetId is 0 takes its budget's DocumentId; for
							// example, a budget with DocumentId 42 turns a 0 into 42. Items that
							// already have a nonzero id keep it.
							if (budgetLineItem != null && budgetLineItem.BudgetId == 0)
							{
								budgetLineItem.BudgetId = item.DocumentId;
							}
						}
						service.SaveBudget(item, false);
					}
				}
				transactionWrapper.Commit();
			}
			// Reports 1 whether one budget or many were saved.
			syncResultItem.ActuallySyncedItems = 1;
			syncResultItem.FinshedItems = 1;
			return syncResultItem;
		}

		/// <summary>
		/// Same steps as for budgets; line items are linked through BudgetVariationId.
		/// </summary>
		public SyncResultItem GetBudgetVariationDocuments(long[] documentIds)
		{
			SyncResultItem syncResultItem = new SyncResultItem();
			IList<BudgetVariation> budgetVariations = CXApplication.ServiceManager.GetBudgetVariations(_requestItem, documentIds.ToList());
			if (budgetVariations == null || !budgetVariations.Any())
			{
				return syncResultItem;
			}
			using (ITransactionWrapper transactionWrapper = CXDatabaseApplication.Current.TransactionScope.BeginTransaction())
			{
				foreach (BudgetVariation item in budgetVariations)
				{
					if (item != null)
					{
						foreach (BudgetVariationLineItem lineItem in item.LineItems)
						{
							if (lineItem != null && lineItem.BudgetVariationId == 0)
							{
								lineItem.BudgetVariationId = item.DocumentId;
							}
						}
						service.SaveBudgetVariation(item, false);
					}
				}
				transactionWrapper.Commit();
			}
			syncResultItem.ActuallySyncedItems = 1;
			syncResultItem.FinshedItems = 1;
			return syncResultItem;
		}

		/// <summary>
		/// Same steps as for budgets; line items are linked through BudgetForecastId.
		/// </summary>
		public SyncResultItem GetBudgetForecastDocuments(long[] documentIds)
		{
			SyncResultItem syncResultItem = new SyncResultItem();
			IList<BudgetForecast> budgetForecasts = CXApplication.ServiceManager.GetBudgetForecasts(_requestItem, documentIds.ToList());
			if (budgetForecasts == null || !budgetForecasts.Any())
			{
				return syncResultItem;
			}
			using (ITransactionWrapper transactionWrapper = CXDatabaseApplication.Current.TransactionScope.BeginTransaction())
			{
				foreach (BudgetForecast item in budgetForecasts)
				{
					if (item != null)
					{
						foreach (BudgetForecastLineItem lineItem in item.LineItems)
						{
							if (lineItem != null && lineItem.BudgetForecastId == 0)
							{
								lineItem.BudgetForecastId = item.DocumentId;
							}
						}
						service.SaveBudgetForecast(item, false);
					}
				}
				transactionWrapper.Commit();
			}
			syncResultItem.ActuallySyncedItems = 1;
			syncResultItem.FinshedItems = 1;
			return syncResultItem;
		}

		/// <summary>
		/// Transfers have no line-item linking step and are saved as received.
		/// </summary>
		public SyncResultItem GetBudgetTransferDocuments(long[] documentIds)
		{
			SyncResultItem syncResultItem = new SyncResultItem();
			IList<BudgetTransfer> budgetTransfers = CXApplication.ServiceManager.GetBudgetTransfers(_requestItem, documentIds.ToList());
			if (budgetTransfers == null || !budgetTransfers.Any())
			{
				return syncResultItem;
			}
			using (ITransactionWrapper transactionWrapper = CXDatabaseApplication.Current.TransactionScope.BeginTransaction())
			{
				foreach (BudgetTransfer item in budgetTransfers)
				{
					if (item != null)
					{
						service.SaveBudgetTransfer(item, false);
					}
				}
				transactionWrapper.Commit();
			}
			syncResultItem.ActuallySyncedItems = 1;
			syncResultItem.FinshedItems = 1;
			return syncResultItem;
		}

		/// <summary>
		/// Same steps as for budgets; line items with ContractId 0 take the contract's DocumentId.
		/// </summary>
		public SyncResultItem GetContractDocuments(long[] documentIds)
		{
			SyncResultItem syncResultItem = new SyncResultItem();
			IList<Contract> contracts = CXApplication.ServiceManager.GetContracts(_requestItem, documentIds.ToList());
			if (contracts == null || !contracts.Any())
			{
				return syncResultItem;
			}
			using (ITransactionWrapper transactionWrapper = CXDatabaseApplication.Current.TransactionScope.BeginTransaction())
			{
				foreach (Contract item in contracts)
				{
					if (item != null)
					{
						foreach (ContractLineItem lineItem in item.LineItems)
						{
							if (lineItem != null && lineItem.ContractId == 0)
							{
								lineItem.ContractId = item.DocumentId;
							}
						}
						service.SaveContract(item, false);
					}
				}
				transactionWrapper.Commit();
			}
			syncResultItem.ActuallySyncedItems = 1;
			syncResultItem.FinshedItems = 1;
			return syncResultItem;
		}

		/// <summary>
		/// Same steps as for budgets; line items are linked through ContractVariationId.
		/// </summary>
		public SyncResultItem GetContractVariationDocuments(long[] documentIds)
		{
			SyncResultItem syncResultItem = new SyncResultItem();
			IList<ContractVariation> contractVariations = CXApplication.ServiceManager.GetContractVariations(_requestItem, documentIds.ToList());
			if (contractVariations == null || !contractVariations.Any())
			{
				return syncResultItem;
			}
			using (ITransactionWrapper transactionWrapper = CXDatabaseApplication.Current.TransactionScope.BeginTransaction())
			{
				foreach (ContractVariation item in contractVariations)
				{
					if (item != null)
					{
						foreach (ContractVariationLineItem lineItem in item.LineItems)
						{
							if (lineItem != null && lineItem.ContractVariationId == 0)
							{
								lineItem.ContractVariationId = item.DocumentId;
							}
						}
						service.SaveContractVariation(item, false);
					}
				}
				transactionWrapper.Commit();
			}
			syncResultItem.ActuallySyncedItems = 1;
			syncResultItem.FinshedItems = 1;
			return syncResultItem;
		}

		/// <summary>
		/// Same steps as for budgets; line items are linked through ClaimId.
		/// </summary>
		public SyncResultItem GetClaimtDocuments(long[] documentIds)
		{
			SyncResultItem syncResultItem = new SyncResultItem();
			IList<Claim> claims = CXApplication.ServiceManager.GetClaims(_requestItem, documentIds.ToList());
			if (claims == null || !claims.Any())
			{
				return syncResultItem;
			}
			using (ITransactionWrapper transactionWrapper = CXDatabaseApplication.Current.TransactionScope.BeginTransaction())
			{
				foreach (Claim item in claims)
				{
					if (item != null)
					{
						foreach (ClaimLineItem lineItem in item.LineItems)
						{
							if (lineItem != null && lineItem.ClaimId == 0)
							{
								lineItem.ClaimId = item.DocumentId;
							}
						}
						service.SaveClaim(item, false);
					}
				}
				transactionWrapper.Commit();
			}
			syncResultItem.ActuallySyncedItems = 1;
			syncResultItem.FinshedItems = 1;
			return syncResultItem;
		}

		/// <summary>
		/// Like transfers, payment certificates are saved without any line-item linking.
		/// </summary>
		public SyncResultItem GetPaymentCertificateDocuments(long[] documentIds)
		{
			SyncResultItem syncResultItem = new SyncResultItem();
			IList<PaymentCertificate> paymentCertificates = CXApplication.ServiceManager.GetPaymentCertificates(_requestItem, documentIds.ToList());
			if (paymentCertificates == null || !paymentCertificates.Any())
			{
				return syncResultItem;
			}
			using (ITransactionWrapper transactionWrapper = CXDatabaseApplication.Current.TransactionScope.BeginTransaction())
			{
				foreach (PaymentCertificate item in paymentCertificates)
				{
					if (item != null)
					{
						service.SavePaymentCertificate(item, false);
					}
				}
				transactionWrapper.Commit();
			}
			syncResultItem.ActuallySyncedItems = 1;
			syncResultItem.FinshedItems = 1;
			return syncResultItem;
		}
	}
}
