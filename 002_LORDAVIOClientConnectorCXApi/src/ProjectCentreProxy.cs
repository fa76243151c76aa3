/*
 * Exposes the server-side project-centre operations as blocking methods that return plain values,
 * built on top of the generated client's event-based ...Async operations. Each public method
 * builds a parameterless expression tree. When that tree is evaluated, it looks up the matching
 * ...Async method by reflection and binds it to the inherited Proxy as a strongly typed Action.
 * That delegate goes to the inherited Invoke, together with the call's arguments and the
 * completed-event-args type. The method then returns the Result of what Invoke gives back. Array
 * arguments are turned into lists before the call, and collection results are turned into arrays
 * after it. The class holds no state of its own beyond what the base class provides.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.ServiceModel;
using LORDAVIO.Client.Connector;
using LORDAVIO.Client.Connector.CXApi;

namespace LORDAVIO.Client.Connector.CXApi
{
    public partial class ProjectCentreProxy : SyncClientBase<LORDAVIO.Client.Connector.CXApi.CXApiClient, LORDAVIO.Client.Connector.CXApi.ICXApi>, LORDAVIO.Client.Connector.ServerSide.IProjectCentre
    {
        #region ProjectCentreInfoProxies

        #region TestIsOnline

        /// <summary>
        /// Returns the Result that Invoke gives back for the parameterless TestIsOnlineAsync call.
        /// The bool comes from that Result; no value is computed locally.
        /// </summary>
        public bool TestIsOnline()
        {
            // The tree reads MethodInfo.CreateDelegate(typeof(Action), this.Proxy) on the
            // reflected TestIsOnlineAsync method and casts the result to Action. The empty Type[]
            // selects only the parameterless overload. If no such overload exists, GetMethod
            // returns null, and the call built on that null constant fails while the tree is being
            // built, before Invoke runs. Proxy is read through its getter when the tree is
            // evaluated, not when it is built, so the delegate targets whichever proxy instance is
            // current at that moment.
            return Invoke<TestIsOnlineCompletedEventArgs>(Expression.Lambda<Func<Delegate>>(

                Expression.Convert(

                    Expression.Call(

                        Expression.Constant(typeof(LORDAVIO.Client.Connector.CXApi.CXApiClient).GetMethod("TestIsOnlineAsync", new Type[] {})),
                        typeof(System.Reflection.MethodInfo).GetMethod("CreateDelegate", new Type[] { typeof(Type), typeof(object) }),

                        Expression.Constant(typeof(Action)),
                        Expression.Property(Expression.Constant(this), typeof(SyncClientBase<LORDAVIO.Client.Connector.CXApi.CXApiClient, ICXApi>).GetMethod("get_Proxy", new Type[] {}))
                    ),

                    typeof(Action)
                ),

                new ParameterExpression[] {}
            )).Result;
        }

        #endregion

        #endregion

        #region ProjectCentreLoginProxies

        #region LoginUser

        /// <summary>
        /// Forwards the four login values unchanged and in declaration order, then returns the
        /// LoginResponse carried in the Result of Invoke's return value.
        /// </summary>
        public LoginResponse LoginUser(string projectName, string userCode, string password, LORDAVIO.Client.Connector.CXApi.ApiClientType apiClientType)
        {
            // The Type[] passed to GetMethod and the Action generic arguments must list the same
            // types in the same order as LoginUserAsync; a mismatch makes CreateDelegate throw
            // when the tree is evaluated. For example, LoginUser("P", "U", "pw", t) binds
            // LoginUserAsync(string, string, string, ApiClientType) as Action<string, string,
            // string, ApiClientType>. Invoke then receives "P", "U", "pw" and t after the lambda,
            // in that same order.
            return Invoke<LoginUserCompletedEventArgs>(Expression.Lambda<Func<Delegate>>(

                Expression.Convert(

                    Expression.Call(

                        Expression.Constant(typeof(LORDAVIO.Client.Connector.CXApi.CXApiClient).GetMethod("LoginUserAsync", new Type[] {typeof(string), typeof(string), typeof(string), typeof(LORDAVIO.Client.Connector.CXApi.ApiClientType)})),
                        typeof(System.Reflection.MethodInfo).GetMethod("CreateDelegate", new Type[] { typeof(Type), typeof(object) }),

                        Expression.Constant(typeof(Action<string, string, string, LORDAVIO.Client.Connector.CXApi.ApiClientType>)),
                        Expression.Property(Expression.Constant(this), typeof(SyncClientBase<LORDAVIO.Client.Connector.CXApi.CXApiClient, ICXApi>).GetMethod("get_Proxy", new Type[] {}))
                    ),

                    typeof(Action<string, string, string, LORDAVIO.Client.Connector.CXApi.ApiClientType>)
                ),

                new ParameterExpression[] {}
            ), projectName,  userCode,  password,  apiClientType).Result;

        }

        #endregion

        #region LoginUserByEmail

        /// <summary>
        /// Same login path as LoginUser, but it identifies the user by email and sends no project
        /// name; three values are forwarded in order.
        /// </summary>
        public LoginResponse LoginUserByEmail(string email, string password, LORDAVIO.Client.Connector.CXApi.ApiClientType apiClientType)
        {
            // Binds LoginUserByEmailAsync as Action<string, string, ApiClientType>. The email and
            // password strings are passed positionally, so swapping them at the call site would
            // not be caught by the type check, because both are string.
            return Invoke<LoginUserByEmailCompletedEventArgs>(Expression.Lambda<Func<Delegate>>(

                Expression.Convert(

                    Expression.Call(

                        Expression.Constant(typeof(LORDAVIO.Client.Connector.CXApi.CXApiClient).GetMethod("LoginUserByEmailAsync", new Type[] {typeof(string), typeof(string), typeof(LORDAVIO.Client.Connector.CXApi.ApiClientType)})),
                        typeof(System.Reflection.MethodInfo).GetMethod("CreateDelegate", new Type[] { typeof(Type), typeof(object) }),

                        Expression.Constant(typeof(Action<string, string, LORDAVIO.Client.Connector.CXApi.ApiClientType>)),
                        Expression.Property(Expression.Constant(this), typeof(SyncClientBase<LORDAVIO.Client.Connector.CXApi.CXApiClient, ICXApi>).GetMethod("get_Proxy", new Type[] {}))
                    ),

                    typeof(Action<string, string, LORDAVIO.Client.Connector.CXApi.ApiClientType>)
                ),

                new ParameterExpression[] {}
            ), email,  password,  apiClientType).Result;

        }

        #endregion

        #region LoginUserByEmailToProject

        /// <summary>
        /// Extends the email login with includeUserList and projectName. All five values are
        /// forwarded in the same order as the declared parameters.
        /// </summary>
        public LoginResponse LoginUserByEmailToProject(string email, string password, LORDAVIO.Client.Connector.CXApi.ApiClientType apiClientType, bool includeUserList, string projectName)
        {
            // The Action type has five type arguments (string, string, ApiClientType, bool,
            // string), matching the Type[] used to find LoginUserByEmailToProjectAsync. Adding a
            // parameter to the service method requires updating both lists and the argument list
            // after the lambda together.
            return Invoke<LoginUserByEmailToProjectCompletedEventArgs>(Expression.Lambda<Func<Delegate>>(

                Expression.Convert(

                    Expression.Call(

                        Expression.Constant(typeof(LORDAVIO.Client.Connector.CXApi.CXApiClient).GetMethod("LoginUserByEmailToProjectAsync", new Type[] {typeof(string), typeof(string), typeof(LORDAVIO.Client.Connector.CXApi.ApiClientType), typeof(bool), typeof(string)})),
                        typeof(System.Reflection.MethodInfo).GetMethod("CreateDelegate", new Type[] { typeof(Type), typeof(object) }),

                        Expression.Constant(typeof(Action<string, string, LORDAVIO.Client.Connector.CXApi.ApiClientType, bool, string>)),
                        Expression.Property(Expression.Constant(this), typeof(SyncClientBase<LORDAVIO.Client.Connector.CXApi.CXApiClient, ICXApi>).GetMethod("get_Proxy", new Type[] {}))
                    ),

                    typeof(Action<string, string, LORDAVIO.Client.Connector.CXApi.ApiClientType, bool, string>)
                ),

                new ParameterExpression[] {}
            ), email,  password,  apiClientType,  includeUserList,  projectName).Result;

        }

        #endregion

        #endregion

        #region ProjectCentreUserSecurityProxies

        #region GetAllPrjUserIds

        /// <summary>
        /// Returns the sync items from GetAllPrjUserIdsAsync, converted to an array to match the
        /// interface's array return type.
        /// </summary>
        public ItemSync[] GetAllPrjUserIds(RequestItem requestItem)
        {
            // Calling .ToArray() on the Result means a null Result throws here instead of being
            // returned as null to the caller. An empty collection comes back as an empty array.
            return Invoke<GetAllPrjUserIdsCompletedEventArgs>(Expression.Lambda<Func<Delegate>>(

                Expression.Convert(

                    Expression.Call(

                        Expression.Constant(typeof(LORDAVIO.Client.Connector.CXApi.CXApiClient).GetMethod("GetAllPrjUserIdsAsync", new Type[] {typeof(RequestItem)})),
                        typeof(System.Reflection.MethodInfo).GetMethod("CreateDelegate", new Type[] { typeof(Type), typeof(object) }),

                        Expression.Constant(typeof(Action<RequestItem>)),
                        Expression.Property(Expression.Constant(this), typeof(SyncClientBase<LORDAVIO.Client.Connector.CXApi.CXApiClient, ICXApi>).GetMethod("get_Proxy", new Type[] {}))
                    ),

                    typeof(Action<RequestItem>)
                ),

                new ParameterExpression[] {}
            ), requestItem).Result.ToArray();

        }

        #endregion

        #region GetPrjUserIds

        /// <summary>
        /// Same shape as GetAllPrjUserIds but bound to GetPrjUserIdsAsync. Only the operation name
        /// and the completed-event-args type differ.
        /// </summary>
        public ItemSync[] GetPrjUserIds(RequestItem requestItem)
        {
            // Completed-event-args type and method name must refer to the same operation. Pairing
            // GetPrjUserIdsCompletedEventArgs with a different ...Async name would compile but
            // would tie Invoke to the wrong completion type.
            return Invoke<GetPrjUserIdsCompletedEventArgs>(Expression.Lambda<Func<Delegate>>(

                Expression.Convert(

                    Expression.Call(

                        Expression.Constant(typeof(LORDAVIO.Client.Connector.CXApi.CXApiClient).GetMethod("GetPrjUserIdsAsync", new Type[] {typeof(RequestItem)})),
                        typeof(System.Reflection.MethodInfo).GetMethod("CreateDelegate", new Type[] { typeof(Type), typeof(object) }),

                        Expression.Constant(typeof(Action<RequestItem>)),
                        Expression.Property(Expression.Constant(this), typeof(SyncClientBase<LORDAVIO.Client.Connector.CXApi.CXApiClient, ICXApi>).GetMethod("get_Proxy", new Type[] {}))
                    ),

                    typeof(Action<RequestItem>)
                ),

                new ParameterExpression[] {}
            ), requestItem).Result.ToArray();

        }

        #endregion

        #region GetNotAccessiblePrjUserIds

        /// <summary>
        /// Returns the sync items from GetNotAccessiblePrjUserIdsAsync as an array. The RequestItem
        /// is forwarded unchanged.
        /// </summary>
        public ItemSync[] GetNotAccessiblePrjUserIds(RequestItem requestItem)
        {
            // The single-argument Action<RequestItem> delegate is bound to the current Proxy. The
            // requestItem value after the lambda is the only argument Invoke receives for this
            // call.
            return Invoke<GetNotAccessiblePrjUserIdsCompletedEventArgs>(Expression.Lambda<Func<Delegate>>(

                Expression.Convert(

                    Expression.Call(

                        Expression.Constant(typeof(LORDAVIO.Client.Connector.CXApi.CXApiClient).GetMethod("GetNotAccessiblePrjUserIdsAsync", new Type[] {typeof(RequestItem)})),
                        typeof(System.Reflection.MethodInfo).GetMethod("CreateDelegate", new Type[] { typeof(Type), typeof(object) }),

                        Expression.Constant(typeof(Action<RequestItem>)),
                        Expression.Property(Expression.Constant(this), typeof(SyncClientBase<LORDAVIO.Client.Connector.CXApi.CXApiClient, ICXApi>).GetMethod("get_Proxy", new Type[] {}))
                    ),

                    typeof(Action<RequestItem>)
                ),

                new ParameterExpression[] {}
            ), requestItem).Result.ToArray();

        }

        #endregion

        #region GetAllPrjCompanyIds

        /// <summary>
        /// Company-level counterpart of GetAllPrjUserIds. It forwards the RequestItem and converts
        /// the returned collection to an array.
        /// </summary>
        public ItemSync[] GetAllPrjCompanyIds(RequestItem requestItem)
        {
            // Built on GetAllPrjCompanyIdsAsync with Action<RequestItem>. The result conversion
            // behaves as in the user-id methods: a null Result throws, and an empty one gives an
            // empty array.
            return Invoke<GetAllPrjCompanyIdsCompletedEventArgs>(Expression.Lambda<Func<Delegate>>(

                Expression.Convert(

                    Expression.Call(

                        Expression.Constant(typeof(LORDAVIO.Client.Connector.CXApi.CXApiClient).GetMethod("GetAllPrjCompanyIdsAsync", new Type[] {typeof(RequestItem)})),
                        typeof(System.Reflection.MethodInfo).GetMethod("CreateDelegate", new Type[] { typeof(Type), typeof(object) }),

                        Expression.Constant(typeof(Action<RequestItem>)),
                        Expression.Property(Expression.Constant(this), typeof(SyncClientBase<LORDAVIO.Client.Connector.CXApi.CXApiClient, ICXApi>).GetMethod("get_Proxy", new Type[] {}))
                    ),

                    typeof(Action<RequestItem>)
                ),

                new ParameterExpression[] {}
            ), requestItem).Result.ToArray();

        }

        #endregion

        #region GetPrjCompanyIds

        /// <summary>
        /// Returns the company sync items from GetPrjCompanyIdsAsync as an array.
        /// </summary>
        public ItemSync[] GetPrjCompanyIds(RequestItem requestItem)
        {
            // Shares the expression shape with the other RequestItem-only methods. The method name
            // string passed to GetMethod is the only thing selecting which server operation runs.
            return Invoke<GetPrjCompanyIdsCompletedEventArgs>(Expression.Lambda<Func<Delegate>>(

                Expression.Convert(

                    Expression.Call(

                        Expression.Constant(typeof(LORDAVIO.Client.Connector.CXApi.CXApiClient).GetMethod("GetPrjCompanyIdsAsync", new Type[] {typeof(RequestItem)})),
                        typeof(System.Reflection.MethodInfo).GetMethod("CreateDelegate", new Type[] { typeof(Type), typeof(object) }),

                        Expression.Constant(typeof(Action<RequestItem>)),
                        Expression.Property(Expression.Constant(this), typeof(SyncClientBase<LORDAVIO.Client.Connector.CXApi.CXApiClient, ICXApi>).GetMethod("get_Proxy", new Type[] {}))
                    ),

                    typeof(Action<RequestItem>)
                ),

                new ParameterExpression[] {}
            ), requestItem).Result.ToArray();

        }

        #endregion

        #region GetNotAccessiblePrjCompanyIds

        /// <summary>
        /// Returns the company sync items from GetNotAccessiblePrjCompanyIdsAsync as an array.
        /// </summary>
        public ItemSync[] GetNotAccessiblePrjCompanyIds(RequestItem requestItem)
        {
            // Bound to GetNotAccessiblePrjCompanyIdsAsync. The name must match the generated
            // client exactly, because GetMethod does a case-sensitive lookup by default.
            return Invoke<GetNotAccessiblePrjCompanyIdsCompletedEventArgs>(Expression.Lambda<Func<Delegate>>(

                Expression.Convert(

                    Expression.Call(

                        Expression.Constant(typeof(LORDAVIO.Client.Connector.CXApi.CXApiClient).GetMethod("GetNotAccessiblePrjCompanyIdsAsync", new Type[] {typeof(RequestItem)})),
                        typeof(System.Reflection.MethodInfo).GetMethod("CreateDelegate", new Type[] { typeof(Type), typeof(object) }),

                        Expression.Constant(typeof(Action<RequestItem>)),
                        Expression.Property(Expression.Constant(this), typeof(SyncClientBase<LORDAVIO.Client.Connector.CXApi.CXApiClient, ICXApi>).GetMethod("get_Proxy", new Type[] {}))
                    ),

                    typeof(Action<RequestItem>)
                ),

                new ParameterExpression[] {}
            ), requestItem).Result.ToArray();

        }

        #endregion

        #region GetPrjUsers

        /// <summary>
        /// Converts the id array to a List&lt;int&gt;, because the bound Async overload takes
        /// List&lt;int&gt;. For example, prjUserIds [3, 7] is sent as List&lt;int&gt; { 3, 7 }. A
        /// null prjUserIds makes ToList throw before Invoke is called.
        /// </summary>
        public PrjUser[] GetPrjUsers(RequestItem requestItem, int[] prjUserIds)
        {
            // Finds GetPrjUsersAsync by the (RequestItem, List<int>) signature. Passing int[]
            // directly would not match the Action<RequestItem, List<int>> delegate, which is why
            // the list conversion happens in the argument list.
            return Invoke<GetPrjUsersCompletedEventArgs>(Expression.Lambda<Func<Delegate>>(

                Expression.Convert(

                    Expression.Call(

                        Expression.Constant(typeof(LORDAVIO.Client.Connector.CXApi.CXApiClient).GetMethod("GetPrjUsersAsync", new Type[] {typeof(RequestItem), typeof(List<int>)})),
                        typeof(System.Reflection.MethodInfo).GetMethod("CreateDelegate", new Type[] { typeof(Type), typeof(object) }),

                        Expression.Constant(typeof(Action<RequestItem,List<int>>)),
                        Expression.Property(Expression.Constant(this), typeof(SyncClientBase<LORDAVIO.Client.Connector.CXApi.CXApiClient, ICXApi>).GetMethod("get_Proxy", new Type[] {}))
                    ),

                    typeof(Action<RequestItem, List<int>>)
                ),

                new ParameterExpression[] {}
            ), requestItem,  prjUserIds.ToList()).Result.ToArray();

        }

        #endregion

        #region GetPrjCompanies

        /// <summary>
        /// Company counterpart of GetPrjUsers. The id array becomes a List&lt;int&gt; before the
        /// call, the PrjCompany collection becomes an array after it, and a null prjCompanyIds
        /// throws in ToList.
        /// </summary>
        public PrjCompany[] GetPrjCompanies(RequestItem requestItem, int[] prjCompanyIds)
        {
            // Signature lookup uses (RequestItem, List<int>), matching the Action<RequestItem,
            // List<int>> delegate type it is cast to.
            return Invoke<GetPrjCompaniesCompletedEventArgs>(Expression.Lambda<Func<Delegate>>(

                Expression.Convert(

                    Expression.Call(

                        Expression.Constant(typeof(LORDAVIO.Client.Connector.CXApi.CXApiClient).GetMethod("GetPrjCompaniesAsync", new Type[] {typeof(RequestItem), typeof(List<int>)})),
                        typeof(System.Reflection.MethodInfo).GetMethod("CreateDelegate", new Type[] { typeof(Type), typeof(object) }),

                        Expression.Constant(typeof(Action<RequestItem,List<int>>)),
                        Expression.Property(Expression.Constant(this), typeof(SyncClientBase<LORDAVIO.Client.Connector.CXApi.CXApiClient, ICXApi>).GetMethod("get_Proxy", new Type[] {}))
                    ),

                    typeof(Action<RequestItem, List<int>>)
                ),

                new ParameterExpression[] {}
            ), requestItem,  prjCompanyIds.ToList()).Result.ToArray();

        }

        #endregion

        #endregion

        #region ProjectCentreDocumentSecurityProxies

        #region GetAllPrjDocSettingIds

        /// <summary>
        /// Forwards the folder id as an int alongside the RequestItem and returns the sync items as
        /// an array.
        /// </summary>
        public ItemSync[] GetAllPrjDocSettingIds(RequestItem requestItem, int currentFolderId)
        {
            // The int in the Type[] and in Action<RequestItem, int> must match the Async parameter
            // exactly. A currentFolderId of 0 or a negative value is passed through without any
            // check here.
            return Invoke<GetAllPrjDocSettingIdsCompletedEventArgs>(Expression.Lambda<Func<Delegate>>(

                Expression.Convert(

                    Expression.Call(

                        Expression.Constant(typeof(LORDAVIO.Client.Connector.CXApi.CXApiClient).GetMethod("GetAllPrjDocSettingIdsAsync", new Type[] {typeof(RequestItem), typeof(int)})),
                        typeof(System.Reflection.MethodInfo).GetMethod("CreateDelegate", new Type[] { typeof(Type), typeof(object) }),

                        Expression.Constant(typeof(Action<RequestItem,int>)),
                        Expression.Property(Expression.Constant(this), typeof(SyncClientBase<LORDAVIO.Client.Connector.CXApi.CXApiClient, ICXApi>).GetMethod("get_Proxy", new Type[] {}))
                    ),

                    typeof(Action<RequestItem, int>)
                ),

                new ParameterExpression[] {}
            ), requestItem,  currentFolderId).Result.ToArray();

        }

        #endregion

        #region GetAllSupportedPrjDocSettingIds

        /// <summary>
        /// Narrows the setting ids by document type: docTypes is converted to a List&lt;string&gt;,
        /// so a null array throws before the service call, while an empty array is sent as an empty
        /// list.
        /// </summary>
        public ItemSync[] GetAllSupportedPrjDocSettingIds(RequestItem requestItem, int currentFolderId, string[] docTypes)
        {
            // Three-argument binding (RequestItem, int, List<string>). The arguments after the
            // lambda follow that same order: requestItem, currentFolderId, then the converted
            // docTypes list.
            return Invoke<GetAllSupportedPrjDocSettingIdsCompletedEventArgs>(Expression.Lambda<Func<Delegate>>(

                Expression.Convert(

                    Expression.Call(

                        Expression.Constant(typeof(LORDAVIO.Client.Connector.CXApi.CXApiClient).GetMethod("GetAllSupportedPrjDocSettingIdsAsync", new Type[] {typeof(RequestItem), typeof(int), typeof(List<string>)})),
                        typeof(System.Reflection.MethodInfo).GetMethod("CreateDelegate", new Type[] { typeof(Type), typeof(object) }),

                        Expression.Constant(typeof(Action<RequestItem,int,List<string>>)),
                        Expression.Property(Expression.Constant(this), typeof(SyncClientBase<LORDAVIO.Client.Connector.CXApi.CXApiClient, ICXApi>).GetMethod("get_Proxy", new Type[] {}))
                    ),

                    typeof(Action<RequestItem, int, List<string>>)
                ),

                new ParameterExpression[] {}
            ), requestItem,  currentFolderId,  docTypes.ToList()).Result.ToArray();

        }

        #endregion

        #region GetPrjDocSettingIds

        /// <summary>
        /// Returns the sync items from GetPrjDocSettingIdsAsync for the given folder as an array.
        /// </summary>
        public ItemSync[] GetPrjDocSettingIds(RequestItem requestItem, int currentFolderId)
        {
            // Same (RequestItem, int) binding as GetAllPrjDocSettingIds, differing only in the
            // operation name and completed-event-args type.
            return Invoke<GetPrjDocSettingIdsCompletedEventArgs>(Expression.Lambda<Func<Delegate>>(

                Expression.Convert(

                    Expression.Call(

                        Expression.Constant(typeof(LORDAVIO.Client.Connector.CXApi.CXApiClient).GetMethod("GetPrjDocSettingIdsAsync", new Type[] {typeof(RequestItem), typeof(int)})),
                        typeof(System.Reflection.MethodInfo).GetMethod("CreateDelegate", new Type[] { typeof(Type), typeof(object) }),

                        Expression.Constant(typeof(Action<RequestItem,int>)),
                        Expression.Property(Expression.Constant(this), typeof(SyncClientBase<LORDAVIO.Client.Connector.CXApi.CXApiClient, ICXApi>).GetMethod("get_Proxy", new Type[] {}))
                    ),

                    typeof(Action<RequestItem, int>)
                ),

                new ParameterExpression[] {}
            ), requestItem,  currentFolderId).Result.ToArray();

        }

        #endregion

        #region GetNotAccessiblePrjDocSettingIds

        /// <summary>
        /// Returns the sync items from GetNotAccessiblePrjDocSettingIdsAsync for the given folder
        /// as an array.
        /// </summary>
        public ItemSync[] GetNotAccessiblePrjDocSettingIds(RequestItem requestItem, int currentFolderId)
        {
            // Bound to GetNotAccessiblePrjDocSettingIdsAsync. The folder id travels as the second
            // positional argument to Invoke.
            return Invoke<GetNotAccessiblePrjDocSettingIdsCompletedEventArgs>(Expression.Lambda<Func<Delegate>>(

                Expression.Convert(

                    Expression.Call(

                        Expression.Constant(typeof(LORDAVIO.Client.Connector.CXApi.CXApiClient).GetMethod("GetNotAccessiblePrjDocSettingIdsAsync", new Type[] {typeof(RequestItem), typeof(int)})),
                        typeof(System.Reflection.MethodInfo).GetMethod("CreateDelegate", new Type[] { typeof(Type), typeof(object) }),

                        Expression.Constant(typeof(Action<RequestItem,int>)),
                        Expression.Property(Expression.Constant(this), typeof(SyncClientBase<LORDAVIO.Client.Connector.CXApi.CXApiClient, ICXApi>).GetMethod("get_Proxy", new Type[] {}))
                    ),

                    typeof(Action<RequestItem, int>)
                ),

                new ParameterExpression[] {}
            ), requestItem,  currentFolderId).Result.ToArray();

        }

        #endregion

        #region GetPrjDocSettings

        /// <summary>
        /// Converts the setting ids to a List&lt;int&gt; for the call and the returned settings to
        /// an array. This follows the same pattern as GetPrjUsers, including the throw on a null id
        /// array.
        /// </summary>
        public PrjDocSetting[] GetPrjDocSettings(RequestItem requestItem, int[] prjDocSettingIds)
        {
            // Looked up by (RequestItem, List<int>). A duplicate id in prjDocSettingIds is sent
            // as-is, because ToList keeps duplicates.
            return Invoke<GetPrjDocSettingsCompletedEventArgs>(Expression.Lambda<Func<Delegate>>(

                Expression.Convert(

                    Expression.Call(

                        Expression.Constant(typeof(LORDAVIO.Client.Connector.CXApi.CXApiClient).GetMethod("GetPrjDocSettingsAsync", new Type[] {typeof(RequestItem), typeof(List<int>)})),
                        typeof(System.Reflection.MethodInfo).GetMethod("CreateDelegate", new Type[] { typeof(Type), typeof(object) }),

                        Expression.Constant(typeof(Action<RequestItem,List<int>>)),
                        Expression.Property(Expression.Constant(this), typeof(SyncClientBase<LORDAVIO.Client.Connector.CXApi.CXApiClient, ICXApi>).GetMethod("get_Proxy", new Type[] {}))
                    ),

                    typeof(Action<RequestItem, List<int>>)
                ),

                new ParameterExpression[] {}
            ), requestItem,  prjDocSettingIds.ToList()).Result.ToArray();

        }

        #endregion

        #region GetPrjDocSettingByCode

        /// <summary>
        /// Returns a single PrjDocSetting found by code. There is no ToArray step, so whatever the
        /// Result holds, including null, is returned directly.
        /// </summary>
        public PrjDocSetting GetPrjDocSettingByCode(RequestItem requestItem, string prjDocSettingCode)
        {
            // Binds GetPrjDocSettingByCodeAsync as Action<RequestItem, string>. The code string is
            // forwarded unchanged, with no trimming or null check.
            return Invoke<GetPrjDocSettingByCodeCompletedEventArgs>(Expression.Lambda<Func<Delegate>>(

                Expression.Convert(

                    Expression.Call(

                        Expression.Constant(typeof(LORDAVIO.Client.Connector.CXApi.CXApiClient).GetMethod("GetPrjDocSettingByCodeAsync", new Type[] {typeof(RequestItem), typeof(string)})),
                        typeof(System.Reflection.MethodInfo).GetMethod("CreateDelegate", new Type[] { typeof(Type), typeof(object) }),

                        Expression.Constant(typeof(Action<RequestItem,string>)),
                        Expression.Property(Expression.Constant(this), typeof(SyncClientBase<LORDAVIO.Client.Connector.CXApi.CXApiClient, ICXApi>).GetMethod("get_Proxy", new Type[] {}))
                    ),

                    typeof(Action<RequestItem, string>)
                ),

                new ParameterExpression[] {}
            ), requestItem,  prjDocSettingCode).Result;

        }

        #endregion

        #endregion

        #region ProjectCentreBaseProxies

        #region GetDocument

        /// <summary>
        /// Fetches one document by a long id and returns the CxDocument from the Result unchanged.
        /// </summary>
        public CxDocument GetDocument(RequestItem requestItem, long docId)
        {
            // The Type[] uses typeof(long), so only an Async overload taking long matches. An int
            // overload would not be found, and building the tree would then fail.
            return Invoke<GetDocumentCompletedEventArgs>(Expression.Lambda<Func<Delegate>>(

                Expression.Convert(

                    Expression.Call(

                        Expression.Constant(typeof(LORDAVIO.Client.Connector.CXApi.CXApiClient).GetMethod("GetDocumentAsync", new Type[] {typeof(RequestItem), typeof(long)})),
                        typeof(System.Reflection.MethodInfo).GetMethod("CreateDelegate", new Type[] { typeof(Type), typeof(object) }),

                        Expression.Constant(typeof(Action<RequestItem,long>)),
                        Expression.Property(Expression.Constant(this), typeof(SyncClientBase<LORDAVIO.Client.Connector.CXApi.CXApiClient, ICXApi>).GetMethod("get_Proxy", new Type[] {}))
                    ),

                    typeof(Action<RequestItem, long>)
                ),

                new ParameterExpression[] {}
            ), requestItem,  docId).Result;

        }

        #endregion

        #region GetAttachmentFileChunks

        /// <summary>
        /// Forwards the attachment id, chunk id and thumbnail flag in order. It returns the
        /// FileResponse for that one requested chunk.
        /// </summary>
        public FileResponse GetAttachmentFileChunks(RequestItem requestItem, int attachmentId, int chunkId, bool isThumbnail)
        {
            // Four-argument binding (RequestItem, int, int, bool). attachmentId and chunkId share
            // the int type, so their order after the lambda is the only thing keeping them apart.
            return Invoke<GetAttachmentFileChunksCompletedEventArgs>(Expression.Lambda<Func<Delegate>>(

                Expression.Convert(

                    Expression.Call(

                        Expression.Constant(typeof(LORDAVIO.Client.Connector.CXApi.CXApiClient).GetMethod("GetAttachmentFileChunksAsync", new Type[] {typeof(RequestItem), typeof(int), typeof(int), typeof(bool)})),
                        typeof(System.Reflection.MethodInfo).GetMethod("CreateDelegate", new Type[] { typeof(Type), typeof(object) }),

                        Expression.Constant(typeof(Action<RequestItem,int,int,bool>)),
                        Expression.Property(Expression.Constant(this), typeof(SyncClientBase<LORDAVIO.Client.Connector.CXApi.CXApiClient, ICXApi>).GetMethod("get_Proxy", new Type[] {}))
                    ),

                    typeof(Action<RequestItem, int, int, bool>)
                ),

                new ParameterExpression[] {}
            ), requestItem,  attachmentId,  chunkId,  isThumbnail).Result;

        }

        #endregion

        #endregion
    }
}
