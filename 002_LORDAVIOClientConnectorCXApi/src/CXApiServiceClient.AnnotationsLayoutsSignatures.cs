/*
 * Each public method forwards one call to the remote CX API service and returns the Result of the
 * typed completed-event arguments that Requester.Invoke yields. Every method builds a new
 * Requester around a new CXApiClient made from the shared _binding and _endPoint fields, so no
 * client or proxy state carries from one call to the next and the methods can be called in any
 * order. Invoke gets a factory returning an Action bound to the proxy's event-based Async
 * operation, followed by the arguments for that Action. LoginUserByToken also attaches a Bearer
 * Authorization header to its outgoing HTTP request.
 */
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System;
using System.Net.Http.Headers;
using System.Net;

namespace LORDAVIO.Client.Connector.CXApi
{
    public partial class CXApiServiceClient : ServerSide.IProjectCentre
    {
        #region V1
        public List<CxAnnotation> GetAnnotationOnRevisionPlan(RequestItem requestItem, int revisionId)
        {
            // A fresh client per call means the proxy's channel is never shared with any other
            // method here.
            Requester<CXApiClient, ICXApi> requester = new Requester<CXApiClient, ICXApi>(new CXApiClient(_binding, _endPoint));
            // The lambda only builds the delegate; requestItem and revisionId are passed to Invoke
            // separately and must match the Action's parameter types in order.
            return requester.Invoke<GetAnnotationOnRevisionPlanCompletedEventArgs>(() => new Action<RequestItem, int>(requester.Proxy.GetAnnotationOnRevisionPlanAsync), requestItem, revisionId).Result;
        }

        public bool AddAnnotationOnRevision(RequestItem requestItem, int revisionId, IList<CxAnnotation> annotations)
        {
            Requester<CXApiClient, ICXApi> requester = new Requester<CXApiClient, ICXApi>(new CXApiClient(_binding, _endPoint));
            // The proxy operation takes a List, so the IList is copied with ToList; a null
            // annotations argument stays null rather than throwing.
            return requester.Invoke<AddAnnotationOnRevisionCompletedEventArgs>(() => new Action<RequestItem, int, List<CxAnnotation>>(requester.Proxy.AddAnnotationOnRevisionAsync), requestItem, revisionId, annotations?.ToList()).Result;
        }

        public List<CxAnnotation> GetAnnotationOnRevision(RequestItem requestItem, int revisionId)
        {
            Requester<CXApiClient, ICXApi> requester = new Requester<CXApiClient, ICXApi>(new CXApiClient(_binding, _endPoint));
            return requester.Invoke<GetAnnotationOnRevisionCompletedEventArgs>(() => new Action<RequestItem, int>(requester.Proxy.GetAnnotationOnRevisionAsync), requestItem, revisionId).Result;
        }

        public IList<ItemSync> GetRecentCreatedDocumentDocSettingIds(RequestItem requestItem)
        {
            Requester<CXApiClient, ICXApi> requester = new Requester<CXApiClient, ICXApi>(new CXApiClient(_binding, _endPoint));
            // Takes only the request item, so the Action has a single type parameter.
            return requester.Invoke<GetRecentCreatedDocumentDocSettingIdsCompletedEventArgs>(() => new Action<RequestItem>(requester.Proxy.GetRecentCreatedDocumentDocSettingIdsAsync), requestItem).Result;
        }

        public List<CxAnnotation> GetAnnotationOnRevisions(RequestItem requestItem, IList<int> revisionIds)
        {
            Requester<CXApiClient, ICXApi> requester = new Requester<CXApiClient, ICXApi>(new CXApiClient(_binding, _endPoint));
            // As in AddAnnotationOnRevision, the ids are copied into a List for the proxy
            // signature and null passes through as null.
            return requester.Invoke<GetAnnotationOnRevisionsCompletedEventArgs>(() => new Action<RequestItem, List<int>>(requester.Proxy.GetAnnotationOnRevisionsAsync), requestItem, revisionIds?.ToList()).Result;
        }
        #endregion

        #region V2 methods
        public LoginResponse LoginUserByToken(string token, ApiClientType apiClientType)
        {
            Requester<CXApiClient, ICXApi> requester = new Requester<CXApiClient, ICXApi>(new CXApiClient(_binding, _endPoint));
            // The OperationContext is tied to this requester's proxy channel, so the header set
            // below reaches only calls on this proxy.
            var operationContext = new OperationContext((IContextChannel)requester.Proxy.InnerChannel);
            // The scope makes this context current until disposal; the header only applies to
            // calls made inside it.
            using (var scope = new OperationContextScope(operationContext))
            {
                var httpRequestProperty = new HttpRequestMessageProperty();
                // AuthenticationHeaderValue formats scheme and parameter separated by a space,
                // giving a value of the form "Bearer " followed by the token.
                httpRequestProperty.Headers.Set(HttpRequestHeader.Authorization, new AuthenticationHeaderValue("Bearer", token).ToString());
                // Storing the property under HttpRequestMessageProperty.Name is what lets the HTTP
                // transport copy these headers onto the outgoing request.
                operationContext.OutgoingMessageProperties[HttpRequestMessageProperty.Name] = httpRequestProperty;

                // The call must stay inside the using block so the header is still attached; no
                // RequestItem is sent, since the bearer token carries the caller's identity.
                return requester.Invoke<LoginUserByTokenCompletedEventArgs>(() => new Action<ApiClientType>(requester.Proxy.LoginUserByTokenAsync), apiClientType).Result;
            }
        }

        public List<CxAnnotation> GetAnnotations(RequestItem requestItem, Dictionary<int, long> Revisions)
        {
            Requester<CXApiClient, ICXApi> requester = new Requester<CXApiClient, ICXApi>(new CXApiClient(_binding, _endPoint));
            // The dictionary is handed to the proxy as received, without copying.
            return requester.Invoke<GetAnnotationsCompletedEventArgs>(() => new Action<RequestItem, Dictionary<int, long>>(requester.Proxy.GetAnnotationsAsync), requestItem, Revisions).Result;
        }

        public IEnumerable<ItemSync> GetAllPinRevisionIds(RequestItem requestItem)
        {
            Requester<CXApiClient, ICXApi> requester = new Requester<CXApiClient, ICXApi>(new CXApiClient(_binding, _endPoint));
            // The declared return type is IEnumerable, unlike the IList returned by the similar id
            // methods.
            return requester.Invoke<GetAllPinRevisionIdsCompletedEventArgs>(() => new Action<RequestItem>(requester.Proxy.GetAllPinRevisionIdsAsync), requestItem).Result;
        }

        public IList<ItemSync> GetRecentCreatedDocumentIds(RequestItem requestItem)
        {
            Requester<CXApiClient, ICXApi> requester = new Requester<CXApiClient, ICXApi>(new CXApiClient(_binding, _endPoint));
            return requester.Invoke<GetRecentCreatedDocumentIdsCompletedEventArgs>(() => new Action<RequestItem>(requester.Proxy.GetRecentCreatedDocumentIdsAsync), requestItem).Result;
        }

        public IList<ItemSync> GetFormLayoutIds(RequestItem requestItem)
        {
            Requester<CXApiClient, ICXApi> requester = new Requester<CXApiClient, ICXApi>(new CXApiClient(_binding, _endPoint));
            return requester.Invoke<GetFormLayoutIdsCompletedEventArgs>(() => new Action<RequestItem>(requester.Proxy.GetFormLayoutIdsAsync), requestItem).Result;
        }

        public IList<FormLayout> GetFormLayoutsByIds(RequestItem requestItem, List<int> prjDocSettingIds)
        {
            Requester<CXApiClient, ICXApi> requester = new Requester<CXApiClient, ICXApi>(new CXApiClient(_binding, _endPoint));
            // Unlike the V1 list methods, this List is passed unchanged, so a null list reaches
            // the proxy as null.
            return requester.Invoke<GetFormLayoutsByIdsCompletedEventArgs>(() => new Action<RequestItem, List<int>>(requester.Proxy.GetFormLayoutsByIdsAsync), requestItem, prjDocSettingIds).Result;
        }

        public IList<UserSignature> GetUserSignature(RequestItem requestItem, int globaUserId)
        {
            Requester<CXApiClient, ICXApi> requester = new Requester<CXApiClient, ICXApi>(new CXApiClient(_binding, _endPoint));
            // The user id is sent as is; nothing here checks its range.
            return requester.Invoke<GetUserSignatureCompletedEventArgs>(() => new Action<RequestItem, int>(requester.Proxy.GetUserSignatureAsync), requestItem, globaUserId).Result;
        }

        public FileResponse GetSignatureFile(RequestItem requestItem, int signatureId)
        {
            Requester<CXApiClient, ICXApi> requester = new Requester<CXApiClient, ICXApi>(new CXApiClient(_binding, _endPoint));
            // Returns the FileResponse for one signature id.
            return requester.Invoke<GetSignatureFileCompletedEventArgs>(() => new Action<RequestItem, int>(requester.Proxy.GetSignatureFileAsync), requestItem, signatureId).Result;
        }

        public int SaveSignatureFile(RequestItem requestItem, int globalUserId, SignatureFormatType signatureFormatType, AttachmentInfo fileInfo)
        {
            Requester<CXApiClient, ICXApi> requester = new Requester<CXApiClient, ICXApi>(new CXApiClient(_binding, _endPoint));
            // The proxy operation expects SignatureType, so the caller's SignatureFormatType is
            // converted by Utilities before the request is built.
            var signatureType = Utilities.ToSignatureType(signatureFormatType);
            // The returned int is whatever the service reports in the completed-event Result.
            return requester.Invoke<SaveSignatureFileCompletedEventArgs>(() => new Action<RequestItem, int, SignatureType, AttachmentInfo>(requester.Proxy.SaveSignatureFileAsync), requestItem, globalUserId, signatureType, fileInfo).Result;
        }

        public IList<ItemSync> GetSavedSearchIds(RequestItem requestItem)
        {
            Requester<CXApiClient, ICXApi> requester = new Requester<CXApiClient, ICXApi>(new CXApiClient(_binding, _endPoint));
            return requester.Invoke<GetSavedSearchIdsCompletedEventArgs>(() => new Action<RequestItem>(requester.Proxy.GetSavedSearchIdsAsync), requestItem).Result;
        }

        public IList<SavedSearch> GetSavedSearchByIds(RequestItem requestItem, List<long> savedSearchIds)
        {
            Requester<CXApiClient, ICXApi> requester = new Requester<CXApiClient, ICXApi>(new CXApiClient(_binding, _endPoint));
            // Saved search ids are longs, unlike the int ids used by the layout and revision
            // methods.
            return requester.Invoke<GetSavedSearchByIdsCompletedEventArgs>(() => new Action<RequestItem, List<long>>(requester.Proxy.GetSavedSearchByIdsAsync), requestItem, savedSearchIds).Result;
        }
        #endregion

    }
}
