/*
 * Storage contract behind ContractAdaministratorService. It has one save method for each budget,
 * contract, claim and payment-certificate record type and no read methods.
 */
using LORDAVIO.Client.Connector.CXApi;

namespace LORDAVIO.Client.Core.ContractAdaministrator
{
    public interface IContractAdaministratorRepository
    {
        /// <summary>
        /// isSaveLocal defaults to false on every method; what the flag changes is left to the
        /// implementation.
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
