/*
 * Exposes the budget, variation, transfer, forecast, payment certificate, document notification
 * and attachment operations of the ICXApi contract through WCF's event-based asynchronous pattern.
 * Each operation follows the same chain. A public ...Async method creates three delegates on first
 * use, stores them in instance fields, packs its arguments into an object array and hands
 * everything to ClientBase.InvokeAsync. InvokeAsync calls the OnBegin... method, which unpacks the
 * array by position and calls the Begin... method that forwards to the channel. When the reply
 * arrives, OnEnd... calls End... and wraps the single result in an array, and the On...Completed
 * callback, posted to the synchronization context captured at call time, raises the typed
 * Completed event.
 */
namespace LORDAVIO.Client.Connector.CXApi {
    public partial class CXApiClient : System.ServiceModel.ClientBase<ICXApi>, ISynchronisationService, System.IDisposable, ICXApi {
        /// <summary>
        /// Starts a claims request without blocking the caller. The outcome is delivered only
        /// through the completion callback held in onGetClaimsCompletedDelegate, and userState
        /// comes back unchanged in that callback's event args, so callers running several claims
        /// requests at once can tell them apart.
        /// </summary>
        public void GetClaimsAsync(RequestItem requestItem, System.Collections.Generic.List<long> documentIds, object userState) {
            // Each of the three delegates is built only when its field is still null, so every
            // later call on the same client reuses the same instances instead of allocating new
            // ones.
            if ((this.onBeginGetClaimsDelegate == null)) {
                this.onBeginGetClaimsDelegate = new System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate(this.OnBeginGetClaims);
            }
            if ((this.onEndGetClaimsDelegate == null)) {
                this.onEndGetClaimsDelegate = new System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate(this.OnEndGetClaims);
            }
            if ((this.onGetClaimsCompletedDelegate == null)) {
                this.onGetClaimsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetClaimsCompleted);
            }
            // The array order (requestItem, documentIds) is the contract with OnBeginGetClaims,
            // which reads the values back by index. InvokeAsync runs the begin step, then the end
            // step when the reply arrives, and then posts the completion callback.
            base.InvokeAsync(this.onBeginGetClaimsDelegate, new object[] {
                        requestItem,
                        documentIds}, this.onEndGetClaimsDelegate, this.onGetClaimsCompletedDelegate, userState);
        }
        /// <summary>
        /// Explicit interface implementation, so it is reachable only through an ICXApi reference;
        /// that is why OnBeginGetBudgets casts this to ICXApi. It passes the request straight to
        /// the channel's begin call, with callback and asyncState supplied by InvokeAsync.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ICXApi.BeginGetBudgets(RequestItem requestItem, System.Collections.Generic.List<long> documentIds, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetBudgets(requestItem, documentIds, callback, asyncState);
        }
        /// <summary>
        /// Finishes the channel call started by BeginGetBudgets and returns the Budget list. It
        /// must receive the IAsyncResult produced by that begin call, and a fault raised during the
        /// call is thrown from here.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.Generic.List<Budget> ICXApi.EndGetBudgets(System.IAsyncResult result) {
            return base.Channel.EndGetBudgets(result);
        }

        /// <summary>
        /// Begin step handed to InvokeAsync. It reads index 0 as the RequestItem and index 1 as the
        /// document id list, matching the order in which GetBudgetsAsync fills the array. A value
        /// of another type at either position throws InvalidCastException here, before anything is
        /// sent.
        /// </summary>
        private System.IAsyncResult OnBeginGetBudgets(object[] inValues, System.AsyncCallback callback, object asyncState) {
            RequestItem requestItem = ((RequestItem)(inValues[0]));
            System.Collections.Generic.List<long> documentIds = ((System.Collections.Generic.List<long>)(inValues[1]));
            return ((ICXApi)(this)).BeginGetBudgets(requestItem, documentIds, callback, asyncState);
        }

        /// <summary>
        /// End step. It wraps the returned list in a one-element array, which InvokeAsync passes to
        /// the completion callback as Results. If EndGetBudgets throws, InvokeAsync reports the
        /// exception as Error instead of returning results.
        /// </summary>
        private object[] OnEndGetBudgets(System.IAsyncResult result) {
            System.Collections.Generic.List<Budget> retVal = ((ICXApi)(this)).EndGetBudgets(result);
            return new object[] {
                    retVal};
        }

        /// <summary>
        /// Runs on the synchronization context that was current when GetBudgetsAsync was called, so
        /// a UI subscriber can touch controls directly. When nothing is subscribed to
        /// GetBudgetsCompleted, the result is discarded.
        /// </summary>
        private void OnGetBudgetsCompleted(object state) {
            if ((this.GetBudgetsCompleted != null)) {
                // The state object is the InvokeAsyncCompletedEventArgs that InvokeAsync built.
                // Its results, error, cancellation flag and user state are copied into the typed
                // GetBudgetsCompletedEventArgs.
                System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs)(state));
                this.GetBudgetsCompleted(this, new GetBudgetsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <summary>
        /// Convenience overload that passes a null userState. The completion event therefore cannot
        /// be matched to this call by its state when several budget requests are outstanding.
        /// </summary>
        public void GetBudgetsAsync(RequestItem requestItem, System.Collections.Generic.List<long> documentIds) {
            this.GetBudgetsAsync(requestItem, documentIds, null);
        }

        /// <summary>
        /// Full entry point for the budget request. It returns as soon as the work is queued;
        /// budgets, or the error, arrive later through GetBudgetsCompleted.
        /// </summary>
        public void GetBudgetsAsync(RequestItem requestItem, System.Collections.Generic.List<long> documentIds, object userState) {
            if ((this.onBeginGetBudgetsDelegate == null)) {
                this.onBeginGetBudgetsDelegate = new System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate(this.OnBeginGetBudgets);
            }
            if ((this.onEndGetBudgetsDelegate == null)) {
                this.onEndGetBudgetsDelegate = new System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate(this.OnEndGetBudgets);
            }
            if ((this.onGetBudgetsCompletedDelegate == null)) {
                this.onGetBudgetsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetBudgetsCompleted);
            }
            // The two values must stay in this order, because OnBeginGetBudgets reads index 0 as
            // the request and index 1 as the id list.
            base.InvokeAsync(this.onBeginGetBudgetsDelegate, new object[] {
                        requestItem,
                        documentIds}, this.onEndGetBudgetsDelegate, this.onGetBudgetsCompletedDelegate, userState);
        }
        /// <summary>
        /// Same explicit forwarding as for budgets, except that the channel returns BudgetVariation
        /// items for the given document ids.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ICXApi.BeginGetBudgetVariations(RequestItem requestItem, System.Collections.Generic.List<long> documentIds, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetBudgetVariations(requestItem, documentIds, callback, asyncState);
        }
        /// <summary>
        /// Must be paired with the IAsyncResult from BeginGetBudgetVariations; the variation list,
        /// or the call's fault, comes out here.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.Generic.List<BudgetVariation> ICXApi.EndGetBudgetVariations(System.IAsyncResult result) {
            return base.Channel.EndGetBudgetVariations(result);
        }

        /// <summary>
        /// Index 0 holds the request and index 1 the id list, exactly as GetBudgetVariationsAsync
        /// packed them.
        /// </summary>
        private System.IAsyncResult OnBeginGetBudgetVariations(object[] inValues, System.AsyncCallback callback, object asyncState) {
            RequestItem requestItem = ((RequestItem)(inValues[0]));
            System.Collections.Generic.List<long> documentIds = ((System.Collections.Generic.List<long>)(inValues[1]));
            return ((ICXApi)(this)).BeginGetBudgetVariations(requestItem, documentIds, callback, asyncState);
        }

        /// <summary>
        /// Packs the variation list as element 0 of the result array that InvokeAsync forwards to
        /// the completion callback.
        /// </summary>
        private object[] OnEndGetBudgetVariations(System.IAsyncResult result) {
            System.Collections.Generic.List<BudgetVariation> retVal = ((ICXApi)(this)).EndGetBudgetVariations(result);
            return new object[] {
                    retVal};
        }

        /// <summary>
        /// Raises GetBudgetVariationsCompleted on the captured context. When nothing is subscribed,
        /// the outcome is silently dropped.
        /// </summary>
        private void OnGetBudgetVariationsCompleted(object state) {
            if ((this.GetBudgetVariationsCompleted != null)) {
                System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs)(state));
                this.GetBudgetVariationsCompleted(this, new GetBudgetVariationsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <summary>
        /// Passes a null userState, so the completion event's UserState will be null for calls made
        /// through this overload.
        /// </summary>
        public void GetBudgetVariationsAsync(RequestItem requestItem, System.Collections.Generic.List<long> documentIds) {
            this.GetBudgetVariationsAsync(requestItem, documentIds, null);
        }

        /// <summary>
        /// Lazily builds the three variation delegates once per client, then queues the call.
        /// </summary>
        public void GetBudgetVariationsAsync(RequestItem requestItem, System.Collections.Generic.List<long> documentIds, object userState) {
            if ((this.onBeginGetBudgetVariationsDelegate == null)) {
                this.onBeginGetBudgetVariationsDelegate = new System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate(this.OnBeginGetBudgetVariations);
            }
            if ((this.onEndGetBudgetVariationsDelegate == null)) {
                this.onEndGetBudgetVariationsDelegate = new System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate(this.OnEndGetBudgetVariations);
            }
            if ((this.onGetBudgetVariationsCompletedDelegate == null)) {
                this.onGetBudgetVariationsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetBudgetVariationsCompleted);
            }
            // Example: with ids [10, 11] and a userState object S, the array holds the request and
            // that list, and the later GetBudgetVariationsCompleted event carries e.UserState
            // equal to S.
            base.InvokeAsync(this.onBeginGetBudgetVariationsDelegate, new object[] {
                        requestItem,
                        documentIds}, this.onEndGetBudgetVariationsDelegate, this.onGetBudgetVariationsCompletedDelegate, userState);
        }
        /// <summary>
        /// Forwards the transfer request unchanged to the channel. As an explicit member, it is
        /// reached from OnBeginGetBudgetTransfers through the ICXApi cast.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ICXApi.BeginGetBudgetTransfers(RequestItem requestItem, System.Collections.Generic.List<long> documentIds, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetBudgetTransfers(requestItem, documentIds, callback, asyncState);
        }
        /// <summary>
        /// Completes the transfer call and returns its BudgetTransfer list; it must be given the
        /// IAsyncResult from the matching begin call.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.Generic.List<BudgetTransfer> ICXApi.EndGetBudgetTransfers(System.IAsyncResult result) {
            return base.Channel.EndGetBudgetTransfers(result);
        }

        /// <summary>
        /// Unpacks the request at index 0 and the document id list at index 1, in the order
        /// GetBudgetTransfersAsync wrote them.
        /// </summary>
        private System.IAsyncResult OnBeginGetBudgetTransfers(object[] inValues, System.AsyncCallback callback, object asyncState) {
            RequestItem requestItem = ((RequestItem)(inValues[0]));
            System.Collections.Generic.List<long> documentIds = ((System.Collections.Generic.List<long>)(inValues[1]));
            return ((ICXApi)(this)).BeginGetBudgetTransfers(requestItem, documentIds, callback, asyncState);
        }

        /// <summary>
        /// Places the transfer list in a one-element array; a thrown exception here reaches
        /// subscribers as Error.
        /// </summary>
        private object[] OnEndGetBudgetTransfers(System.IAsyncResult result) {
            System.Collections.Generic.List<BudgetTransfer> retVal = ((ICXApi)(this)).EndGetBudgetTransfers(result);
            return new object[] {
                    retVal};
        }

        /// <summary>
        /// With a subscriber attached, wraps the InvokeAsync result in
        /// GetBudgetTransfersCompletedEventArgs and raises the event on the captured context.
        /// </summary>
        private void OnGetBudgetTransfersCompleted(object state) {
            if ((this.GetBudgetTransfersCompleted != null)) {
                System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs)(state));
                this.GetBudgetTransfersCompleted(this, new GetBudgetTransfersCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <summary>
        /// Overload without userState, which forwards null as the state.
        /// </summary>
        public void GetBudgetTransfersAsync(RequestItem requestItem, System.Collections.Generic.List<long> documentIds) {
            this.GetBudgetTransfersAsync(requestItem, documentIds, null);
        }

        /// <summary>
        /// Creates the transfer delegates on first use and queues the call. The calling thread does
        /// not wait for the service.
        /// </summary>
        public void GetBudgetTransfersAsync(RequestItem requestItem, System.Collections.Generic.List<long> documentIds, object userState) {
            if ((this.onBeginGetBudgetTransfersDelegate == null)) {
                this.onBeginGetBudgetTransfersDelegate = new System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate(this.OnBeginGetBudgetTransfers);
            }
            if ((this.onEndGetBudgetTransfersDelegate == null)) {
                this.onEndGetBudgetTransfersDelegate = new System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate(this.OnEndGetBudgetTransfers);
            }
            if ((this.onGetBudgetTransfersCompletedDelegate == null)) {
                this.onGetBudgetTransfersCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetBudgetTransfersCompleted);
            }
            // Argument order must match OnBeginGetBudgetTransfers: request first, id list second.
            base.InvokeAsync(this.onBeginGetBudgetTransfersDelegate, new object[] {
                        requestItem,
                        documentIds}, this.onEndGetBudgetTransfersDelegate, this.onGetBudgetTransfersCompletedDelegate, userState);
        }
        /// <summary>
        /// Passes the forecast request directly to the channel's begin call.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ICXApi.BeginGetBudgetForecasts(RequestItem requestItem, System.Collections.Generic.List<long> documentIds, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetBudgetForecasts(requestItem, documentIds, callback, asyncState);
        }
        /// <summary>
        /// Returns the BudgetForecast list for the begin call identified by result.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.Generic.List<BudgetForecast> ICXApi.EndGetBudgetForecasts(System.IAsyncResult result) {
            return base.Channel.EndGetBudgetForecasts(result);
        }

        /// <summary>
        /// Recovers the two positional arguments written by GetBudgetForecastsAsync and starts the
        /// channel call through the explicit interface member.
        /// </summary>
        private System.IAsyncResult OnBeginGetBudgetForecasts(object[] inValues, System.AsyncCallback callback, object asyncState) {
            RequestItem requestItem = ((RequestItem)(inValues[0]));
            System.Collections.Generic.List<long> documentIds = ((System.Collections.Generic.List<long>)(inValues[1]));
            return ((ICXApi)(this)).BeginGetBudgetForecasts(requestItem, documentIds, callback, asyncState);
        }

        /// <summary>
        /// Wraps the forecast list so that InvokeAsync can hand it on as Results.
        /// </summary>
        private object[] OnEndGetBudgetForecasts(System.IAsyncResult result) {
            System.Collections.Generic.List<BudgetForecast> retVal = ((ICXApi)(this)).EndGetBudgetForecasts(result);
            return new object[] {
                    retVal};
        }

        /// <summary>
        /// Raises GetBudgetForecastsCompleted only when it has subscribers; otherwise the forecasts
        /// are discarded.
        /// </summary>
        private void OnGetBudgetForecastsCompleted(object state) {
            if ((this.GetBudgetForecastsCompleted != null)) {
                System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs)(state));
                this.GetBudgetForecastsCompleted(this, new GetBudgetForecastsCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void GetBudgetForecastsAsync(RequestItem requestItem, System.Collections.Generic.List<long> documentIds) {
            this.GetBudgetForecastsAsync(requestItem, documentIds, null);
        }

        /// <summary>
        /// Same pattern as the other list queries: reuse or create the three delegates, then queue
        /// the call with the request and id list.
        /// </summary>
        public void GetBudgetForecastsAsync(RequestItem requestItem, System.Collections.Generic.List<long> documentIds, object userState) {
            if ((this.onBeginGetBudgetForecastsDelegate == null)) {
                this.onBeginGetBudgetForecastsDelegate = new System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate(this.OnBeginGetBudgetForecasts);
            }
            if ((this.onEndGetBudgetForecastsDelegate == null)) {
                this.onEndGetBudgetForecastsDelegate = new System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate(this.OnEndGetBudgetForecasts);
            }
            if ((this.onGetBudgetForecastsCompletedDelegate == null)) {
                this.onGetBudgetForecastsCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetBudgetForecastsCompleted);
            }
            base.InvokeAsync(this.onBeginGetBudgetForecastsDelegate, new object[] {
                        requestItem,
                        documentIds}, this.onEndGetBudgetForecastsDelegate, this.onGetBudgetForecastsCompletedDelegate, userState);
        }
        /// <summary>
        /// Passes the payment certificate request, keyed by document ids, straight to the channel.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ICXApi.BeginGetPaymentCertificates(RequestItem requestItem, System.Collections.Generic.List<long> documentIds, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetPaymentCertificates(requestItem, documentIds, callback, asyncState);
        }
        /// <summary>
        /// Ends the certificate call and returns its PaymentCertificate list, or throws the fault
        /// raised by the call.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Collections.Generic.List<PaymentCertificate> ICXApi.EndGetPaymentCertificates(System.IAsyncResult result) {
            return base.Channel.EndGetPaymentCertificates(result);
        }

        /// <summary>
        /// Index 0 is cast to RequestItem and index 1 to List&lt;long&gt;; both must match the
        /// array built in GetPaymentCertificatesAsync.
        /// </summary>
        private System.IAsyncResult OnBeginGetPaymentCertificates(object[] inValues, System.AsyncCallback callback, object asyncState) {
            RequestItem requestItem = ((RequestItem)(inValues[0]));
            System.Collections.Generic.List<long> documentIds = ((System.Collections.Generic.List<long>)(inValues[1]));
            return ((ICXApi)(this)).BeginGetPaymentCertificates(requestItem, documentIds, callback, asyncState);
        }

        /// <summary>
        /// The certificate list becomes element 0 of the result array.
        /// </summary>
        private object[] OnEndGetPaymentCertificates(System.IAsyncResult result) {
            System.Collections.Generic.List<PaymentCertificate> retVal = ((ICXApi)(this)).EndGetPaymentCertificates(result);
            return new object[] {
                    retVal};
        }

        /// <summary>
        /// Delivers the certificates, error, cancellation flag and user state to
        /// GetPaymentCertificatesCompleted subscribers on the captured context.
        /// </summary>
        private void OnGetPaymentCertificatesCompleted(object state) {
            if ((this.GetPaymentCertificatesCompleted != null)) {
                System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs)(state));
                this.GetPaymentCertificatesCompleted(this, new GetPaymentCertificatesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <summary>
        /// Overload that leaves userState null.
        /// </summary>
        public void GetPaymentCertificatesAsync(RequestItem requestItem, System.Collections.Generic.List<long> documentIds) {
            this.GetPaymentCertificatesAsync(requestItem, documentIds, null);
        }

        /// <summary>
        /// Queues the certificate request after making sure the three delegates exist; results
        /// arrive through GetPaymentCertificatesCompleted.
        /// </summary>
        public void GetPaymentCertificatesAsync(RequestItem requestItem, System.Collections.Generic.List<long> documentIds, object userState) {
            if ((this.onBeginGetPaymentCertificatesDelegate == null)) {
                this.onBeginGetPaymentCertificatesDelegate = new System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate(this.OnBeginGetPaymentCertificates);
            }
            if ((this.onEndGetPaymentCertificatesDelegate == null)) {
                this.onEndGetPaymentCertificatesDelegate = new System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate(this.OnEndGetPaymentCertificates);
            }
            if ((this.onGetPaymentCertificatesCompletedDelegate == null)) {
                this.onGetPaymentCertificatesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetPaymentCertificatesCompleted);
            }
            base.InvokeAsync(this.onBeginGetPaymentCertificatesDelegate, new object[] {
                        requestItem,
                        documentIds}, this.onEndGetPaymentCertificatesDelegate, this.onGetPaymentCertificatesCompletedDelegate, userState);
        }
        /// <summary>
        /// Sends a document plus three flags to the channel's notification call. The reply is a
        /// single bool rather than a list.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ICXApi.BeginSendDocNotification(RequestItem requestItem, CxDocument doc, bool isIssue, bool isNew, bool wasClose, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginSendDocNotification(requestItem, doc, isIssue, isNew, wasClose, callback, asyncState);
        }
        /// <summary>
        /// Returns the bool produced by the service for the notification started with the matching
        /// begin call.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        bool ICXApi.EndSendDocNotification(System.IAsyncResult result) {
            return base.Channel.EndSendDocNotification(result);
        }

        /// <summary>
        /// Unpacks five positional values: the request, the document, then isIssue, isNew and
        /// wasClose at indexes 2 to 4. The flags were boxed when the array was built, so each cast
        /// unboxes back to bool. Swapping two flags here or in SendDocNotificationAsync would still
        /// compile and run, but it would send the wrong values.
        /// </summary>
        private System.IAsyncResult OnBeginSendDocNotification(object[] inValues, System.AsyncCallback callback, object asyncState) {
            RequestItem requestItem = ((RequestItem)(inValues[0]));
            CxDocument doc = ((CxDocument)(inValues[1]));
            bool isIssue = ((bool)(inValues[2]));
            bool isNew = ((bool)(inValues[3]));
            bool wasClose = ((bool)(inValues[4]));
            return ((ICXApi)(this)).BeginSendDocNotification(requestItem, doc, isIssue, isNew, wasClose, callback, asyncState);
        }

        /// <summary>
        /// Boxes the bool reply into the one-element result array.
        /// </summary>
        private object[] OnEndSendDocNotification(System.IAsyncResult result) {
            bool retVal = ((ICXApi)(this)).EndSendDocNotification(result);
            return new object[] {
                    retVal};
        }

        /// <summary>
        /// Raises SendDocNotificationCompleted with the boxed bool as Results. When nothing is
        /// subscribed, the reply is ignored.
        /// </summary>
        private void OnSendDocNotificationCompleted(object state) {
            if ((this.SendDocNotificationCompleted != null)) {
                System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs)(state));
                this.SendDocNotificationCompleted(this, new SendDocNotificationCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <summary>
        /// Overload that passes null as userState along with the document and flags.
        /// </summary>
        public void SendDocNotificationAsync(RequestItem requestItem, CxDocument doc, bool isIssue, bool isNew, bool wasClose) {
            this.SendDocNotificationAsync(requestItem, doc, isIssue, isNew, wasClose, null);
        }

        /// <summary>
        /// Example: SendDocNotificationAsync(r, d, true, false, false) packs [r, d, true, false,
        /// false], so OnBeginSendDocNotification reads isIssue as true, isNew as false and wasClose
        /// as false.
        /// </summary>
        public void SendDocNotificationAsync(RequestItem requestItem, CxDocument doc, bool isIssue, bool isNew, bool wasClose, object userState) {
            if ((this.onBeginSendDocNotificationDelegate == null)) {
                this.onBeginSendDocNotificationDelegate = new System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate(this.OnBeginSendDocNotification);
            }
            if ((this.onEndSendDocNotificationDelegate == null)) {
                this.onEndSendDocNotificationDelegate = new System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate(this.OnEndSendDocNotification);
            }
            if ((this.onSendDocNotificationCompletedDelegate == null)) {
                this.onSendDocNotificationCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnSendDocNotificationCompleted);
            }
            base.InvokeAsync(this.onBeginSendDocNotificationDelegate, new object[] {
                        requestItem,
                        doc,
                        isIssue,
                        isNew,
                        wasClose}, this.onEndSendDocNotificationDelegate, this.onSendDocNotificationCompletedDelegate, userState);
        }
        /// <summary>
        /// Unlike the explicit members above, this begin method is public, so callers can also
        /// drive the call themselves with their own callback. It forwards every argument, including
        /// chunkId and the requested width and height, unchanged.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetAttachmentFileChunksWithSize(RequestItem requestItem, int attachmentId, int chunkId, bool isThumbnail, int width, int height, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetAttachmentFileChunksWithSize(requestItem, attachmentId, chunkId, isThumbnail, width, height, callback, asyncState);
        }
        /// <summary>
        /// Public counterpart of the begin method. It returns the FileResponse for that one chunk
        /// request.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public FileResponse EndGetAttachmentFileChunksWithSize(System.IAsyncResult result) {
            return base.Channel.EndGetAttachmentFileChunksWithSize(result);
        }

        /// <summary>
        /// Example: GetAttachmentFileChunksWithSizeAsync(r, 42, 3, true, 200, 100) yields
        /// attachmentId 42 from index 1, chunkId 3 from index 2, isThumbnail true, width 200 and
        /// height 100. Because width and height are both int, swapping their positions still runs
        /// but requests the wrong size.
        /// </summary>
        private System.IAsyncResult OnBeginGetAttachmentFileChunksWithSize(object[] inValues, System.AsyncCallback callback, object asyncState) {
            RequestItem requestItem = ((RequestItem)(inValues[0]));
            int attachmentId = ((int)(inValues[1]));
            int chunkId = ((int)(inValues[2]));
            bool isThumbnail = ((bool)(inValues[3]));
            int width = ((int)(inValues[4]));
            int height = ((int)(inValues[5]));
            return ((ICXApi)(this)).BeginGetAttachmentFileChunksWithSize(requestItem, attachmentId, chunkId, isThumbnail, width, height, callback, asyncState);
        }

        /// <summary>
        /// Calls the public End method directly on this rather than through an ICXApi cast. The
        /// FileResponse becomes element 0 of the result array.
        /// </summary>
        private object[] OnEndGetAttachmentFileChunksWithSize(System.IAsyncResult result) {
            FileResponse retVal = this.EndGetAttachmentFileChunksWithSize(result);
            return new object[] {
                    retVal};
        }

        /// <summary>
        /// Raises GetAttachmentFileChunksWithSizeCompleted on the captured context when it has
        /// subscribers.
        /// </summary>
        private void OnGetAttachmentFileChunksWithSizeCompleted(object state) {
            if ((this.GetAttachmentFileChunksWithSizeCompleted != null)) {
                System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs)(state));
                this.GetAttachmentFileChunksWithSizeCompleted(this, new GetAttachmentFileChunksWithSizeCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <summary>
        /// Overload that supplies a null userState.
        /// </summary>
        public void GetAttachmentFileChunksWithSizeAsync(RequestItem requestItem, int attachmentId, int chunkId, bool isThumbnail, int width, int height) {
            this.GetAttachmentFileChunksWithSizeAsync(requestItem, attachmentId, chunkId, isThumbnail, width, height, null);
        }

        /// <summary>
        /// Requests one chunk of one attachment at a given size. Each chunk is a separate queued
        /// call, so fetching several chunks means calling this once per chunkId.
        /// </summary>
        public void GetAttachmentFileChunksWithSizeAsync(RequestItem requestItem, int attachmentId, int chunkId, bool isThumbnail, int width, int height, object userState) {
            if ((this.onBeginGetAttachmentFileChunksWithSizeDelegate == null)) {
                this.onBeginGetAttachmentFileChunksWithSizeDelegate = new System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate(this.OnBeginGetAttachmentFileChunksWithSize);
            }
            if ((this.onEndGetAttachmentFileChunksWithSizeDelegate == null)) {
                this.onEndGetAttachmentFileChunksWithSizeDelegate = new System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate(this.OnEndGetAttachmentFileChunksWithSize);
            }
            if ((this.onGetAttachmentFileChunksWithSizeCompletedDelegate == null)) {
                this.onGetAttachmentFileChunksWithSizeCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetAttachmentFileChunksWithSizeCompleted);
            }
            // Six values in fixed order: request, attachment id, chunk id, thumbnail flag, width,
            // height.
            base.InvokeAsync(this.onBeginGetAttachmentFileChunksWithSizeDelegate, new object[] {
                        requestItem,
                        attachmentId,
                        chunkId,
                        isThumbnail,
                        width,
                        height}, this.onEndGetAttachmentFileChunksWithSizeDelegate, this.onGetAttachmentFileChunksWithSizeCompletedDelegate, userState);
        }
        /// <summary>
        /// Public begin method for fetching several attachments in one call, identified by a list
        /// of int ids and sharing one thumbnail flag and size.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetAttachmentFiles(RequestItem requestItem, System.Collections.Generic.List<int> attachmentIds, bool isThumbnail, int width, int height, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetAttachmentFiles(requestItem, attachmentIds, isThumbnail, width, height, callback, asyncState);
        }
        /// <summary>
        /// Returns the list of FileResponse objects produced for the batch started by the matching
        /// begin call.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.Collections.Generic.List<FileResponse> EndGetAttachmentFiles(System.IAsyncResult result) {
            return base.Channel.EndGetAttachmentFiles(result);
        }

        /// <summary>
        /// Index 1 is a List&lt;int&gt; here, not the List&lt;long&gt; used by the budget queries.
        /// Indexes 2 to 4 carry the thumbnail flag, width and height.
        /// </summary>
        private System.IAsyncResult OnBeginGetAttachmentFiles(object[] inValues, System.AsyncCallback callback, object asyncState) {
            RequestItem requestItem = ((RequestItem)(inValues[0]));
            System.Collections.Generic.List<int> attachmentIds = ((System.Collections.Generic.List<int>)(inValues[1]));
            bool isThumbnail = ((bool)(inValues[2]));
            int width = ((int)(inValues[3]));
            int height = ((int)(inValues[4]));
            return ((ICXApi)(this)).BeginGetAttachmentFiles(requestItem, attachmentIds, isThumbnail, width, height, callback, asyncState);
        }

        /// <summary>
        /// Calls the public End method directly and wraps the whole FileResponse list as one result
        /// element.
        /// </summary>
        private object[] OnEndGetAttachmentFiles(System.IAsyncResult result) {
            System.Collections.Generic.List<FileResponse> retVal = this.EndGetAttachmentFiles(result);
            return new object[] {
                    retVal};
        }

        /// <summary>
        /// Raises GetAttachmentFilesCompleted with the list of files. When nothing is subscribed,
        /// the files are discarded.
        /// </summary>
        private void OnGetAttachmentFilesCompleted(object state) {
            if ((this.GetAttachmentFilesCompleted != null)) {
                System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs)(state));
                this.GetAttachmentFilesCompleted(this, new GetAttachmentFilesCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void GetAttachmentFilesAsync(RequestItem requestItem, System.Collections.Generic.List<int> attachmentIds, bool isThumbnail, int width, int height) {
            this.GetAttachmentFilesAsync(requestItem, attachmentIds, isThumbnail, width, height, null);
        }

        /// <summary>
        /// Queues the batch attachment request after creating its delegates on first use.
        /// </summary>
        public void GetAttachmentFilesAsync(RequestItem requestItem, System.Collections.Generic.List<int> attachmentIds, bool isThumbnail, int width, int height, object userState) {
            if ((this.onBeginGetAttachmentFilesDelegate == null)) {
                this.onBeginGetAttachmentFilesDelegate = new System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate(this.OnBeginGetAttachmentFiles);
            }
            if ((this.onEndGetAttachmentFilesDelegate == null)) {
                this.onEndGetAttachmentFilesDelegate = new System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate(this.OnEndGetAttachmentFiles);
            }
            if ((this.onGetAttachmentFilesCompletedDelegate == null)) {
                this.onGetAttachmentFilesCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetAttachmentFilesCompleted);
            }
            // Five values in the order OnBeginGetAttachmentFiles reads them: request, id list,
            // thumbnail flag, width, height.
            base.InvokeAsync(this.onBeginGetAttachmentFilesDelegate, new object[] {
                        requestItem,
                        attachmentIds,
                        isThumbnail,
                        width,
                        height}, this.onEndGetAttachmentFilesDelegate, this.onGetAttachmentFilesCompletedDelegate, userState);
        }
        /// <summary>
        /// Chunk request without a size: only the attachment id, the chunk id and the thumbnail
        /// flag are forwarded. It is an explicit member, reached through the ICXApi cast in
        /// OnBeginGetAttachmentFileChunks.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ICXApi.BeginGetAttachmentFileChunks(RequestItem requestItem, int attachmentId, int chunkId, bool isThumbnail, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetAttachmentFileChunks(requestItem, attachmentId, chunkId, isThumbnail, callback, asyncState);
        }
        /// <summary>
        /// Returns the single FileResponse for the chunk requested by the matching begin call.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        FileResponse ICXApi.EndGetAttachmentFileChunks(System.IAsyncResult result) {
            return base.Channel.EndGetAttachmentFileChunks(result);
        }

        /// <summary>
        /// Reads four positional values; indexes 1 and 2 are both int, so keeping attachmentId
        /// before chunkId here and in GetAttachmentFileChunksAsync is what keeps them from being
        /// swapped.
        /// </summary>
        private System.IAsyncResult OnBeginGetAttachmentFileChunks(object[] inValues, System.AsyncCallback callback, object asyncState) {
            RequestItem requestItem = ((RequestItem)(inValues[0]));
            int attachmentId = ((int)(inValues[1]));
            int chunkId = ((int)(inValues[2]));
            bool isThumbnail = ((bool)(inValues[3]));
            return ((ICXApi)(this)).BeginGetAttachmentFileChunks(requestItem, attachmentId, chunkId, isThumbnail, callback, asyncState);
        }

        /// <summary>
        /// Goes through the ICXApi cast because this End method is an explicit interface member,
        /// unlike the sized variant.
        /// </summary>
        private object[] OnEndGetAttachmentFileChunks(System.IAsyncResult result) {
            FileResponse retVal = ((ICXApi)(this)).EndGetAttachmentFileChunks(result);
            return new object[] {
                    retVal};
        }

        /// <summary>
        /// Raises GetAttachmentFileChunksCompleted with the chunk response on the captured context.
        /// </summary>
        private void OnGetAttachmentFileChunksCompleted(object state) {
            if ((this.GetAttachmentFileChunksCompleted != null)) {
                System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<ICXApi>.InvokeAsyncCompletedEventArgs)(state));
                this.GetAttachmentFileChunksCompleted(this, new GetAttachmentFileChunksCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }

        /// <summary>
        /// Overload without userState.
        /// </summary>
        public void GetAttachmentFileChunksAsync(RequestItem requestItem, int attachmentId, int chunkId, bool isThumbnail) {
            this.GetAttachmentFileChunksAsync(requestItem, attachmentId, chunkId, isThumbnail, null);
        }

        /// <summary>
        /// Queues a request for one chunk of one attachment at its default size.
        /// </summary>
        public void GetAttachmentFileChunksAsync(RequestItem requestItem, int attachmentId, int chunkId, bool isThumbnail, object userState) {
            if ((this.onBeginGetAttachmentFileChunksDelegate == null)) {
                this.onBeginGetAttachmentFileChunksDelegate = new System.ServiceModel.ClientBase<ICXApi>.BeginOperationDelegate(this.OnBeginGetAttachmentFileChunks);
            }
            if ((this.onEndGetAttachmentFileChunksDelegate == null)) {
                this.onEndGetAttachmentFileChunksDelegate = new System.ServiceModel.ClientBase<ICXApi>.EndOperationDelegate(this.OnEndGetAttachmentFileChunks);
            }
            if ((this.onGetAttachmentFileChunksCompletedDelegate == null)) {
                this.onGetAttachmentFileChunksCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetAttachmentFileChunksCompleted);
            }
            // Order must match the casts in OnBeginGetAttachmentFileChunks: request, attachment
            // id, chunk id, thumbnail flag.
            base.InvokeAsync(this.onBeginGetAttachmentFileChunksDelegate, new object[] {
                        requestItem,
                        attachmentId,
                        chunkId,
                        isThumbnail}, this.onEndGetAttachmentFileChunksDelegate, this.onGetAttachmentFileChunksCompletedDelegate, userState);
        }
        /// <summary>
        /// Forwards one upload call to the channel. The content bytes, docSettingCode, fileName,
        /// nReadSize, nPart and nPartsCount are passed unchanged, and this method neither slices
        /// content nor checks those numbers against it.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.IAsyncResult ICXApi.BeginUploadCpiFile(RequestItem requestItem, string docSettingCode, string fileName, byte[] content, int nReadSize, int nPart, int nPartsCount, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginUploadCpiFile(requestItem, docSettingCode, fileName, content, nReadSize, nPart, nPartsCount, callback, asyncState);
        }
    }
}
