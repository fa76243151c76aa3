/*
 * Each typed save method hands its object to one private helper, which passes it to
 * SqliteSession.SaveOrUpdate and logs any exception without rethrowing. The public methods differ
 * only in parameter type, so callers get a typed API while every record takes the same storage
 * path.
 */
using System;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Core.ContractAdaministrator;
using LORDAVIO.Client.Database.Sqlite.Mapping;

namespace LORDAVIO.Client.Sqlite.Repositories
{
    /// <summary>
    /// Contract administration records are keyed by their document id (a long), and their line items are saved
    /// with them. Failures are logged and swallowed, as in the other repositories.
    /// </summary>
    public class ContractAdaministratorRepository : IContractAdaministratorRepository
    {
        /// <summary>
        /// isSaveLocal defaults to false here and in every sibling method, and is forwarded
        /// unchanged to Save.
        /// </summary>
        public void SaveBudget(Budget budget, bool isSaveLocal = false)
        {
            Save(budget, isSaveLocal);
        }

        public void SaveBudgetVariation(BudgetVariation budgetVariation, bool isSaveLocal = false)
        {
            Save(budgetVariation, isSaveLocal);
        }

        public void SaveBudgetTransfer(BudgetTransfer budgetTransfer, bool isSaveLocal = false)
        {
            Save(budgetTransfer, isSaveLocal);
        }

        public void SaveBudgetForecast(BudgetForecast budgetForecast, bool isSaveLocal = false)
        {
            Save(budgetForecast, isSaveLocal);
        }

        public void SaveContract(Contract contract, bool isSaveLocal = false)
        {
            Save(contract, isSaveLocal);
        }

        public void SaveContractVariation(ContractVariation contractVariation, bool isSaveLocal = false)
        {
            Save(contractVariation, isSaveLocal);
        }

        public void SaveClaim(Claim claim, bool isSaveLocal = false)
        {
            Save(claim, isSaveLocal);
        }

        public void SavePaymentCertificate(PaymentCertificate paymentCertificate, bool isSaveLocal = false)
        {
            Save(paymentCertificate, isSaveLocal);
        }

        private void Save(object obj, bool isSaveLocal)
        {
            try
            {
                // The flag goes through as given; the trailing true is fixed for every record
                // type.
                SqliteSession.SaveOrUpdate(obj, isSaveLocal, true);
            }
            catch (Exception ex)
            {
                // The exception stops here, so callers get no signal and a failed save returns
                // like a successful one; the object and flag are logged as context.
                LogHelper.Error(this, ex, new object[] { obj, isSaveLocal });
            }
        }
    }
}
