/*
 * Saves contract-administration records (budgets with their variations, transfers and forecasts,
 * contracts with their variations, claims and payment certificates) by forwarding each one to the
 * IContractAdaministratorRepository supplied at construction. Every method takes an isSaveLocal
 * flag that defaults to false and passes it on unchanged, so the repository decides where a record
 * ends up.
 */
using LORDAVIO.Client.Connector.CXApi;

namespace LORDAVIO.Client.Core.ContractAdaministrator
{
    public class ContractAdaministratorService: IContractAdaministratorService
    {
        private IContractAdaministratorRepository _repository;

        public ContractAdaministratorService(IContractAdaministratorRepository repository)
        {
            _repository = repository;
        }

        #region Budget
        /// <summary>
        /// In C#, default parameter values are bound at the call site. The false default here
        /// applies only to callers typed as this class, while calls through
        /// IContractAdaministratorService use that interface's own default, which is also false.
        /// </summary>
        public void SaveBudget(Budget budget, bool isSaveLocal = false)
        {
            _repository.SaveBudget(budget, isSaveLocal);
        }
        public void SaveBudgetVariation(BudgetVariation budgetVariation, bool isSaveLocal = false)
        {
            _repository.SaveBudgetVariation(budgetVariation, isSaveLocal);
        }
        public void SaveBudgetTransfer(BudgetTransfer budgetTransfer, bool isSaveLocal = false)
        {
            _repository.SaveBudgetTransfer(budgetTransfer, isSaveLocal);
        }
        public void SaveBudgetForecast(BudgetForecast budgetForecast, bool isSaveLocal = false)
        {
            _repository.SaveBudgetForecast(budgetForecast, isSaveLocal);
        }
        #endregion

        #region Contract
        public void SaveContract(Contract contract, bool isSaveLocal = false)
        {
            _repository.SaveContract(contract, isSaveLocal);
        }
        public void SaveContractVariation(ContractVariation contractVariation, bool isSaveLocal = false)
        {
            _repository.SaveContractVariation(contractVariation, isSaveLocal);
        }
        #endregion
        public void SaveClaim(Claim claim, bool isSaveLocal = false)
        {
            _repository.SaveClaim(claim, isSaveLocal);
        }
        #region Contract::Payment
        public void SavePaymentCertificate(PaymentCertificate paymentCertificate, bool isSaveLocal = false)
        {
            _repository.SavePaymentCertificate(paymentCertificate, isSaveLocal);
        }
        #endregion
    }
}
