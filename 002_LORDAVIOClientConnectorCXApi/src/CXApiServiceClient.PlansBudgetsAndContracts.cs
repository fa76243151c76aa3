/*
 * Implements the plan, budget and contract operations of IProjectCentre as blocking calls to the
 * CXApi service. Each method builds its own Requester from the shared _binding and _endPoint
 * fields, so no connection state carries over between calls. It hands Invoke a factory that yields
 * the proxy's matching Async method as a typed Action, plus the arguments in that method's
 * parameter order. The generic argument names the completed-event-args type, and its Result is
 * returned as the method's value. Any failure or wait handling belongs to Requester, not to these
 * methods.
 */
namespace LORDAVIO.Client.Connector.CXApi;

using ServerSide;
using System;
using System.Collections.Generic;

public partial class CXApiServiceClient: IProjectCentre
{
	#region IProjectCentre implementation

	/// <summary>
	/// Takes only the request context and returns the ItemSync entries the service reports for
	/// accessible plans.
	/// </summary>
	public IEnumerable<ItemSync> GetAccessiblePlanIds(RequestItem requestItem)
	{
		// A fresh client is built on every call from the binding and endpoint fields, so a change
		// to either field affects the next call only.
		var requester = new Requester<CXApiClient, ICXApi>(new(this._binding, this._endPoint));

		// The Action's type parameters must match the Async method's signature and the order of
		// the arguments that follow, or the delegate cannot bind.
		return requester.Invoke<GetAccessiblePlanIdsCompletedEventArgs>(
			() => new Action<RequestItem>(requester.Proxy.GetAccessiblePlanIdsAsync),
			requestItem).Result;
	}

	/// <summary>
	/// Follows the same pattern as GetAccessiblePlanIds but calls GetAllPlanIdsAsync and reads its
	/// completed event args.
	/// </summary>
	public IEnumerable<ItemSync> GetAllPlanIds(RequestItem requestItem)
	{
		var requester = new Requester<CXApiClient, ICXApi>(new(this._binding, this._endPoint));

		return requester.Invoke<GetAllPlanIdsCompletedEventArgs>(
			() => new Action<RequestItem>(requester.Proxy.GetAllPlanIdsAsync),
			requestItem).Result;
	}

	/// <summary>
	/// The plan ids are passed unchanged as the second argument, which matches the List&lt;int&gt;
	/// slot of the Action.
	/// </summary>
	public IEnumerable<RevisionPlan> GetRevisionPlans(RequestItem requestItem, List<int> planIds)
	{
		var requester = new Requester<CXApiClient, ICXApi>(new(this._binding, this._endPoint));

		return requester.Invoke<GetRevisionPlansCompletedEventArgs>(
			() => new Action<RequestItem, List<int>>(requester.Proxy.GetRevisionPlansAsync),
			requestItem, planIds).Result;
	}

	/// <summary>
	/// The Dictionary keys must be unique, so two entries with the same key cannot be sent in one
	/// call. The bool comes straight from the completed event's Result.
	/// </summary>
	public bool AddPinOnRevisionPlan(RequestItem requestItem, long documentId, int revisionId, Dictionary<double, double> locations)
	{
		var requester = new Requester<CXApiClient, ICXApi>(new(this._binding, this._endPoint));

		return requester.Invoke<AddPinOnRevisionPlanCompletedEventArgs>(
			() => new Action<RequestItem, long, int, Dictionary<double, double>>(requester.Proxy.AddPinOnRevisionPlanAsync),
			requestItem, documentId, revisionId, locations).Result;
	}

	/// <summary>
	/// Returns whatever the service puts in the nested dictionary, keyed by long at the outer
	/// level, for the given revision id.
	/// </summary>
	public Dictionary<long, Dictionary<double, double>> GetLocationOnRevisionPlan(RequestItem requestItem, int revisionId)
	{
		var requester = new Requester<CXApiClient, ICXApi>(new(this._binding, this._endPoint));

		return requester.Invoke<GetLocationOnRevisionPlanCompletedEventArgs>(
			() => new Action<RequestItem, int>(requester.Proxy.GetLocationOnRevisionPlanAsync),
			requestItem, revisionId).Result;
	}

	/// <summary>
	/// This method and the budget, contract, claim and payment-certificate getters below share one
	/// shape. Each takes a List&lt;long&gt; of document ids and returns the service's Result as an
	/// IList of the matching type.
	/// </summary>
	public IList<Budget> GetBudgets(RequestItem requestItem, List<long> documentIds)
	{
		var requester = new Requester<CXApiClient, ICXApi>(new(this._binding, this._endPoint));

		return requester.Invoke<GetBudgetsCompletedEventArgs>(
			() => new Action<RequestItem, List<long>>(requester.Proxy.GetBudgetsAsync),
			requestItem, documentIds).Result;
	}

	public IList<BudgetVariation> GetBudgetVariations(RequestItem requestItem, List<long> documentIds)
	{
		var requester = new Requester<CXApiClient, ICXApi>(new(this._binding, this._endPoint));

		return requester.Invoke<GetBudgetVariationsCompletedEventArgs>(
			() => new Action<RequestItem, List<long>>(requester.Proxy.GetBudgetVariationsAsync),
			requestItem, documentIds).Result;
	}

	public IList<BudgetTransfer> GetBudgetTransfers(RequestItem requestItem, List<long> documentIds)
	{
		var requester = new Requester<CXApiClient, ICXApi>(new(this._binding, this._endPoint));

		return requester.Invoke<GetBudgetTransfersCompletedEventArgs>(
			() => new Action<RequestItem, List<long>>(requester.Proxy.GetBudgetTransfersAsync),
			requestItem, documentIds).Result;
	}

	public IList<BudgetForecast> GetBudgetForecasts(RequestItem requestItem, List<long> documentIds)
	{
		var requester = new Requester<CXApiClient, ICXApi>(new(this._binding, this._endPoint));

		return requester.Invoke<GetBudgetForecastsCompletedEventArgs>(
			() => new Action<RequestItem, List<long>>(requester.Proxy.GetBudgetForecastsAsync),
			requestItem, documentIds).Result;
	}

	public IList<Contract> GetContracts(RequestItem requestItem, List<long> documentIds)
	{
		var requester = new Requester<CXApiClient, ICXApi>(new(this._binding, this._endPoint));

		return requester.Invoke<GetContractsCompletedEventArgs>(
			() => new Action<RequestItem, List<long>>(requester.Proxy.GetContractsAsync),
			requestItem, documentIds).Result;
	}

	public IList<ContractVariation> GetContractVariations(RequestItem requestItem, List<long> documentIds)
	{
		var requester = new Requester<CXApiClient, ICXApi>(new(this._binding, this._endPoint));

		return requester.Invoke<GetContractVariationsCompletedEventArgs>(
			() => new Action<RequestItem, List<long>>(requester.Proxy.GetContractVariationsAsync),
			requestItem, documentIds).Result;
	}

	public IList<Claim> GetClaims(RequestItem requestItem, List<long> documentIds)
	{
		var requester = new Requester<CXApiClient, ICXApi>(new(this._binding, this._endPoint));

		return requester.Invoke<GetClaimsCompletedEventArgs>(
			() => new Action<RequestItem, List<long>>(requester.Proxy.GetClaimsAsync),
			requestItem, documentIds).Result;
	}

	public IList<PaymentCertificate> GetPaymentCertificates(RequestItem requestItem, List<long> documentIds)
	{
		var requester = new Requester<CXApiClient, ICXApi>(new(this._binding, this._endPoint));

		return requester.Invoke<GetPaymentCertificatesCompletedEventArgs>(
			() => new Action<RequestItem, List<long>>(requester.Proxy.GetPaymentCertificatesAsync),
			requestItem, documentIds).Result;
	}

	/// <summary>
	/// Unlike GetAccessiblePlanIds, this returns IList rather than IEnumerable, so callers can
	/// index into the result.
	/// </summary>
	public IList<ItemSync> GetPlanRevisionIds(RequestItem requestItem)
	{
		var requester = new Requester<CXApiClient, ICXApi>(new(this._binding, this._endPoint));

		return requester.Invoke<GetPlanRevisionIdsCompletedEventArgs>(
			() => new Action<RequestItem>(requester.Proxy.GetPlanRevisionIdsAsync),
			requestItem).Result;
	}

	/// <summary>
	/// The two int lists go to the proxy in folderIds, revisionIds order, which is the order the
	/// three-argument Action declares.
	/// </summary>
	public IList<ItemSync> GetLatestAccessibleRevisionIds(RequestItem requestItem, List<int> folderIds, List<int> revisionIds)
	{
		var requester = new Requester<CXApiClient, ICXApi>(new(this._binding, this._endPoint));

		return requester.Invoke<GetLatestAccessibleRevisionIdsCompletedEventArgs>(
			() => new Action<RequestItem, List<int>, List<int>>(requester.Proxy.GetLatestAccessibleRevisionIdsAsync),
			requestItem, folderIds, revisionIds).Result;
	}

	/// <summary>
	/// Like AddPinOnRevisionPlan, but sends a list of CxAnnotation objects, and the service's bool
	/// Result is returned as is.
	/// </summary>
	public bool AddAnnotationOnRevisionPlan(RequestItem requestItem, long documentId, int revisionId, List<CxAnnotation> annotations)
	{
		var requester = new Requester<CXApiClient, ICXApi>(new(this._binding, this._endPoint));

		return requester.Invoke<AddAnnotationOnRevisionPlanCompletedEventArgs>(
			() => new Action<RequestItem, long, int, List<CxAnnotation>>(requester.Proxy.AddAnnotationOnRevisionPlanAsync),
			requestItem, documentId, revisionId, annotations).Result;
	}
	#endregion
}
