/*
 * Service contract implemented by ContractAdaministratorService. It matches the repository
 * contract method for method and has only write members.
 */
using LORDAVIO.Client.Connector.CXApi;

namespace LORDAVIO.Client.Core.ContractAdaministrator
{
    public interface IContractAdaministratorService
    {
        /// <summary>
        /// Each isSaveLocal default of false is declared again here. Because C# takes defaults from
        /// the type a call is made through, these are the defaults interface callers get.
        /// </summary>
        void SaveBudget(Budget budget, bool isSaveLocal = false);
        void SaveBudgetVariation(BudgetVariation budgetVariation, bool isSaveLocal = false);
        void SaveBudgetTransfer(BudgetTransfer budgetTransfer, bool isSaveLocal = false);
        void SaveBudgetForecast(BudgetForecast budgetForecast, bool isSaveLocal = false);
        void SaveContract(Contract contract, bool isSaveLocal = false);
        void SaveContractVariation(ContractVariation contractVariation, bool isSaveLocal = false);
        void SaveClaim(Claim claim, bool isSaveLocal = false);
        void SavePaymentCertificate(PaymentCertificate paymentCertificate, bool isSaveLocal = false);
    }
}
