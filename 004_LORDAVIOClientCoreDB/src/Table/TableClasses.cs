/*
 * Declares the schema of several user, project and session tables for the client database, one
 * class per table, all derived from TableBase. Each constructor sets the table's Name, fetches the
 * column type factory from CXDatabaseApplication.Current, and registers columns through the base
 * AddColumn call. It keeps the ColumnDefinition each call returns in a read-only property, so
 * other code can refer to a column by property instead of by its name string. No class here calls
 * another; rows relate only through Int32 id columns such as ProjectId, PrjUserId and
 * PrjCompanyId, which carry no link to the table they point at.
 */
using System;

namespace LORDAVIO.Client.Core.DB.Table
{
	/// <summary>
	/// Schema of a company record: a generated-style Id, text fields such as PreferCode,
	/// CompanyName and BusinessNo, an Int32 ContactId and a Boolean HasLetterHead flag.
	/// </summary>
	public class TblUsr_GlobalCompany : LORDAVIO.Client.Database.TableBase
	{

		/// <summary>
		/// Every Col property has a private setter, so only this class can assign it; outside code
		/// gets the definitions the constructor stored and cannot replace them.
		/// </summary>
		public LORDAVIO.Client.Database.ColumnDefinition ColId { get; private set; } 
		public LORDAVIO.Client.Database.ColumnDefinition ColPreferCode { get; private set; } 
		public LORDAVIO.Client.Database.ColumnDefinition ColCompanyName { get; private set; } 
		public LORDAVIO.Client.Database.ColumnDefinition ColBusinessNo { get; private set; } 
		public LORDAVIO.Client.Database.ColumnDefinition ColDescription { get; private set; } 
		public LORDAVIO.Client.Database.ColumnDefinition ColTitle { get; private set; } 
		public LORDAVIO.Client.Database.ColumnDefinition ColContactId { get; private set; } 
		public LORDAVIO.Client.Database.ColumnDefinition ColEmailAddress { get; private set; } 
		public LORDAVIO.Client.Database.ColumnDefinition ColHasLetterHead { get; private set; } 

		/// <summary>
		/// Calling base() first lets TableBase set up its own state before Name and AddColumn are
		/// used here; a column added before that would have nothing to register into.
		/// </summary>
		public TblUsr_GlobalCompany() : base()
		{
			Name = "TblUsr_GlobalComapny";
			// The factory is read from the static Current application, so Current must already
			// exist when any table class is built; if it is null, reading ColumnTypeFactory throws
			// before a single column is added.
			var ctf = LORDAVIO.Client.Database.CXDatabaseApplication.Current.ColumnTypeFactory;

			// In every table the Id column is the only one whose second AddColumn flag is true,
			// and all other columns pass false, false, false. Tables differ only in the third flag
			// on Id, which is false here.
			ColId = AddColumn("Id", ctf.Int32(), false, true, false);			
			ColPreferCode = AddColumn("PreferCode", ctf.String(), false, false, false);			
			ColCompanyName = AddColumn("CompanyName", ctf.String(), false, false, false);			
			ColBusinessNo = AddColumn("BusinessNo", ctf.String(), false, false, false);			
			ColDescription = AddColumn("Description", ctf.String(), false, false, false);			
			ColTitle = AddColumn("Title", ctf.String(), false, false, false);			
			// ContactId holds a bare Int32; no column in this file describes contacts, and nothing
			// here ties this value to another row.
			ColContactId = AddColumn("ContactId", ctf.Int32(), false, false, false);			
			ColEmailAddress = AddColumn("EmailAddress", ctf.String(), false, false, false);			
			ColHasLetterHead = AddColumn("HasLetterHead", ctf.Boolean(), false, false, false);			
		}


	}
	/// <summary>
	/// Schema of a user record: names, initials, display name, a contact reference, and Boolean
	/// IsActive and HasAcceptedAgreement flags.
	/// </summary>
	public class TblUsr_GlobalUser : LORDAVIO.Client.Database.TableBase
	{

		public LORDAVIO.Client.Database.ColumnDefinition ColId { get; private set; } 
		public LORDAVIO.Client.Database.ColumnDefinition ColPreferCode { get; private set; } 
		public LORDAVIO.Client.Database.ColumnDefinition ColUserInitial { get; private set; } 
		public LORDAVIO.Client.Database.ColumnDefinition ColFirstName { get; private set; } 
		public LORDAVIO.Client.Database.ColumnDefinition ColLastName { get; private set; } 
		public LORDAVIO.Client.Database.ColumnDefinition ColDisplayName { get; private set; } 
		public LORDAVIO.Client.Database.ColumnDefinition ColContactId { get; private set; } 
		public LORDAVIO.Client.Database.ColumnDefinition ColIsActive { get; private set; } 
		public LORDAVIO.Client.Database.ColumnDefinition ColVerifyToken { get; private set; } 
		public LORDAVIO.Client.Database.ColumnDefinition ColHasAcceptedAgreement { get; private set; } 

		public TblUsr_GlobalUser() : base()
		{
			Name = "TblUsr_GlobalUser";
			var ctf = LORDAVIO.Client.Database.CXDatabaseApplication.Current.ColumnTypeFactory;

			// Id uses the same flag pattern as TblUsr_GlobalCompany (false, true, false), not the
			// variant with the third flag set that TblUsr_LoginInfo uses.
			ColId = AddColumn("Id", ctf.Int32(), false, true, false);			
			ColPreferCode = AddColumn("PreferCode", ctf.String(), false, false, false);			
			ColUserInitial = AddColumn("UserInitial", ctf.String(), false, false, false);			
			ColFirstName = AddColumn("FirstName", ctf.String(), false, false, false);			
			ColLastName = AddColumn("LastName", ctf.String(), false, false, false);			
			ColDisplayName = AddColumn("DisplayName", ctf.String(), false, false, false);			
			ColContactId = AddColumn("ContactId", ctf.Int32(), false, false, false);			
			ColIsActive = AddColumn("IsActive", ctf.Boolean(), false, false, false);			
			// VerifyToken is stored as a plain String column, with no length or format given at
			// this level.
			ColVerifyToken = AddColumn("VerifyToken", ctf.String(), false, false, false);			
			ColHasAcceptedAgreement = AddColumn("HasAcceptedAgreement", ctf.Boolean(), false, false, false);			
		}


	}
	/// <summary>
	/// Schema for saved login details: email, project name and title, user and company codes, a
	/// password, a backup location, a server version id and ItwoUserName.
	/// </summary>
	public class TblUsr_LoginInfo : LORDAVIO.Client.Database.TableBase
	{

		public LORDAVIO.Client.Database.ColumnDefinition ColId { get; private set; } 
		public LORDAVIO.Client.Database.ColumnDefinition ColEmail { get; private set; } 
		public LORDAVIO.Client.Database.ColumnDefinition ColProjectName { get; private set; } 
		public LORDAVIO.Client.Database.ColumnDefinition ColProjectTitle { get; private set; } 
		public LORDAVIO.Client.Database.ColumnDefinition ColUserCode { get; private set; } 
		public LORDAVIO.Client.Database.ColumnDefinition ColPassword { get; private set; } 
		public LORDAVIO.Client.Database.ColumnDefinition ColBackupLocation { get; private set; } 
		public LORDAVIO.Client.Database.ColumnDefinition ColServerVersionId { get; private set; } 
		public LORDAVIO.Client.Database.ColumnDefinition ColItwoUserName { get; private set; } 
		public LORDAVIO.Client.Database.ColumnDefinition ColCompanyCode { get; private set; } 

		public TblUsr_LoginInfo() : base()
		{
			Name = "TblUsr_LoginInfo";
			var ctf = LORDAVIO.Client.Database.CXDatabaseApplication.Current.ColumnTypeFactory;

			// Unlike TblUsr_GlobalCompany and TblUsr_GlobalUser, this Id passes true as its third
			// flag; so do the three _Security tables and TblUsr_SelectedDocCode.
			ColId = AddColumn("Id", ctf.Int32(), false, true, true);			
			ColEmail = AddColumn("Email", ctf.String(), false, false, false);			
			ColProjectName = AddColumn("ProjectName", ctf.String(), false, false, false);			
			ColProjectTitle = AddColumn("ProjectTitle", ctf.String(), false, false, false);			
			ColUserCode = AddColumn("UserCode", ctf.String(), false, false, false);			
			ColPassword = AddColumn("Password", ctf.String(), false, false, false);			
			ColBackupLocation = AddColumn("BackupLocation", ctf.String(), false, false, false);			
			// ServerVersionId is the only Int32 column in this table besides Id; the rest,
			// including Password, are String.
			ColServerVersionId = AddColumn("ServerVersionId", ctf.Int32(), false, false, false);			
			ColItwoUserName = AddColumn("ItwoUserName", ctf.String(), false, false, false);			
			ColCompanyCode = AddColumn("CompanyCode", ctf.String(), false, false, false);			
		}


	}
	/// <summary>
	/// Schema linking a company to a project: its project-level code and role, a Status, a
	/// Timestamp, and Int32 references to a project, a global company, a contact and a PrjEntityId.
	/// </summary>
	public class TblUsr_PrjCompany : LORDAVIO.Client.Database.TableBase
	{

		public LORDAVIO.Client.Database.ColumnDefinition ColId { get; private set; } 
		public LORDAVIO.Client.Database.ColumnDefinition ColPrjCompanyCode { get; private set; } 
		public LORDAVIO.Client.Database.ColumnDefinition ColCompanyRole { get; private set; } 
		public LORDAVIO.Client.Database.ColumnDefinition ColTimestamp { get; private set; } 
		public LORDAVIO.Client.Database.ColumnDefinition ColStatus { get; private set; } 
		public LORDAVIO.Client.Database.ColumnDefinition ColProjectId { get; private set; } 
		public LORDAVIO.Client.Database.ColumnDefinition ColGlobalCompanyId { get; private set; } 
		public LORDAVIO.Client.Database.ColumnDefinition ColContactId { get; private set; } 
		public LORDAVIO.Client.Database.ColumnDefinition ColHasLetterHead { get; private set; } 
		public LORDAVIO.Client.Database.ColumnDefinition ColPrjEntityId { get; private set; } 

		public TblUsr_PrjCompany() : base()
		{
			Name = "TblUsr_PrjCompany";
			var ctf = LORDAVIO.Client.Database.CXDatabaseApplication.Current.ColumnTypeFactory;

			ColId = AddColumn("Id", ctf.Int32(), false, true, false);			
			ColPrjCompanyCode = AddColumn("PrjCompanyCode", ctf.String(), false, false, false);			
			ColCompanyRole = AddColumn("CompanyRole", ctf.String(), false, false, false);			
			// Timestamp uses Int64, not DateTime. TblUsr_PrjRole and TblUsr_PrjUser use the same
			// type for their Timestamp, so code that compares timestamps across these tables deals
			// in 64-bit integers.
			ColTimestamp = AddColumn("Timestamp", ctf.Int64(), false, false, false);			
			ColStatus = AddColumn("Status", ctf.Int32(), false, false, false);			
			ColProjectId = AddColumn("ProjectId", ctf.Int32(), false, false, false);			
			// GlobalCompanyId is a plain Int32; to reach the matching company, code must look up
			// TblUsr_GlobalCompany.ColId itself.
			ColGlobalCompanyId = AddColumn("GlobalCompanyId", ctf.Int32(), false, false, false);			
			ColContactId = AddColumn("ContactId", ctf.Int32(), false, false, false);			
			ColHasLetterHead = AddColumn("HasLetterHead", ctf.Boolean(), false, false, false);			
			ColPrjEntityId = AddColumn("PrjEntityId", ctf.Int32(), false, false, false);			
		}


	}
	/// <summary>
	/// Each row pairs one PrjCompanyId with one PrjUserId and a Boolean IsViewable, besides its own
	/// Id; no uniqueness over the pair is declared here.
	/// </summary>
	public class TblUsr_PrjCompany_Security : LORDAVIO.Client.Database.TableBase
	{

		public LORDAVIO.Client.Database.ColumnDefinition ColId { get; private set; } 
		public LORDAVIO.Client.Database.ColumnDefinition ColPrjCompanyId { get; private set; } 
		public LORDAVIO.Client.Database.ColumnDefinition ColPrjUserId { get; private set; } 
		public LORDAVIO.Client.Database.ColumnDefinition ColIsViewable { get; private set; } 

		public TblUsr_PrjCompany_Security() : base()
		{
			Name = "TblUsr_PrjCompany_Security";
			var ctf = LORDAVIO.Client.Database.CXDatabaseApplication.Current.ColumnTypeFactory;

			// Id uses the variant with the third flag set, the same as TblUsr_LoginInfo.
			ColId = AddColumn("Id", ctf.Int32(), false, true, true);			
			ColPrjCompanyId = AddColumn("PrjCompanyId", ctf.Int32(), false, false, false);			
			ColPrjUserId = AddColumn("PrjUserId", ctf.Int32(), false, false, false);			
			ColIsViewable = AddColumn("IsViewable", ctf.Boolean(), false, false, false);			
		}


	}
	/// <summary>
	/// Schema of a project role: Code, Name, Timestamp, Status, and Int32 ProjectId and PrjEntityId
	/// references.
	/// </summary>
	public class TblUsr_PrjRole : LORDAVIO.Client.Database.TableBase
	{

		public LORDAVIO.Client.Database.ColumnDefinition ColId { get; private set; } 
		public LORDAVIO.Client.Database.ColumnDefinition ColCode { get; private set; } 
		public LORDAVIO.Client.Database.ColumnDefinition ColName { get; private set; } 
		public LORDAVIO.Client.Database.ColumnDefinition ColTimestamp { get; private set; } 
		public LORDAVIO.Client.Database.ColumnDefinition ColStatus { get; private set; } 
		public LORDAVIO.Client.Database.ColumnDefinition ColNote { get; private set; } 
		public LORDAVIO.Client.Database.ColumnDefinition ColProjectId { get; private set; } 
		public LORDAVIO.Client.Database.ColumnDefinition ColPrjEntityId { get; private set; } 

		/// <summary>
		/// The constructor adds seven columns: Id, Code, Name, Timestamp, Status, ProjectId and
		/// PrjEntityId.
		/// </summary>
		public TblUsr_PrjRole() : base()
		{
			Name = "TblUsr_PrjRole";
			var ctf = LORDAVIO.Client.Database.CXDatabaseApplication.Current.ColumnTypeFactory;

			ColId = AddColumn("Id", ctf.Int32(), false, true, false);			
			ColCode = AddColumn("Code", ctf.String(), false, false, false);			
			ColName = AddColumn("Name", ctf.String(), false, false, false);			
			ColTimestamp = AddColumn("Timestamp", ctf.Int64(), false, false, false);			
			ColStatus = AddColumn("Status", ctf.Int32(), false, false, false);			
			ColProjectId = AddColumn("ProjectId", ctf.Int32(), false, false, false);			
			ColPrjEntityId = AddColumn("PrjEntityId", ctf.Int32(), false, false, false);			
		}


	}
	/// <summary>
	/// Same shape as TblUsr_PrjCompany_Security, but the first reference is PrjRoleId: each row
	/// joins one role id and one user id with an IsViewable flag.
	/// </summary>
	public class TblUsr_PrjRole_Security : LORDAVIO.Client.Database.TableBase
	{

		public LORDAVIO.Client.Database.ColumnDefinition ColId { get; private set; } 
		public LORDAVIO.Client.Database.ColumnDefinition ColPrjRoleId { get; private set; } 
		public LORDAVIO.Client.Database.ColumnDefinition ColPrjUserId { get; private set; } 
		public LORDAVIO.Client.Database.ColumnDefinition ColIsViewable { get; private set; } 

		public TblUsr_PrjRole_Security() : base()
		{
			Name = "TblUsr_PrjRole_Security";
			var ctf = LORDAVIO.Client.Database.CXDatabaseApplication.Current.ColumnTypeFactory;

			ColId = AddColumn("Id", ctf.Int32(), false, true, true);			
			ColPrjRoleId = AddColumn("PrjRoleId", ctf.Int32(), false, false, false);			
			ColPrjUserId = AddColumn("PrjUserId", ctf.Int32(), false, false, false);			
			ColIsViewable = AddColumn("IsViewable", ctf.Boolean(), false, false, false);			
		}


	}
	/// <summary>
	/// The widest table here, with 21 columns: user code, Boolean access flags, role, title, start
	/// and end dates, status, timestamp, and Int32 references to a global user, contact, email,
	/// project company, project and entity.
	/// </summary>
	public class TblUsr_PrjUser : LORDAVIO.Client.Database.TableBase
	{

		public LORDAVIO.Client.Database.ColumnDefinition ColId { get; private set; } 
		public LORDAVIO.Client.Database.ColumnDefinition ColPrjUserCode { get; private set; } 
		public LORDAVIO.Client.Database.ColumnDefinition ColHasImage { get; private set; } 
		public LORDAVIO.Client.Database.ColumnDefinition ColIsRestricted { get; private set; } 
		public LORDAVIO.Client.Database.ColumnDefinition ColIsEnabledInMobile { get; private set; } 
		public LORDAVIO.Client.Database.ColumnDefinition ColIsEnabledInAPI { get; private set; } 
		public LORDAVIO.Client.Database.ColumnDefinition ColUserRole { get; private set; } 
		public LORDAVIO.Client.Database.ColumnDefinition ColTitle { get; private set; } 
		public LORDAVIO.Client.Database.ColumnDefinition ColDateStart { get; private set; } 
		public LORDAVIO.Client.Database.ColumnDefinition ColDateEnd { get; private set; } 
		public LORDAVIO.Client.Database.ColumnDefinition ColEmployeNo { get; private set; } 
		public LORDAVIO.Client.Database.ColumnDefinition ColStatus { get; private set; } 
		public LORDAVIO.Client.Database.ColumnDefinition ColTimestamp { get; private set; } 
		public LORDAVIO.Client.Database.ColumnDefinition ColDescription { get; private set; } 
		public LORDAVIO.Client.Database.ColumnDefinition ColGlobalUserId { get; private set; } 
		public LORDAVIO.Client.Database.ColumnDefinition ColContactId { get; private set; } 
		public LORDAVIO.Client.Database.ColumnDefinition ColUserEmailId { get; private set; } 
		public LORDAVIO.Client.Database.ColumnDefinition ColPrjCompanyId { get; private set; } 
		public LORDAVIO.Client.Database.ColumnDefinition ColProjectId { get; private set; } 
		public LORDAVIO.Client.Database.ColumnDefinition ColIsOnlyOutstanding { get; private set; } 
		public LORDAVIO.Client.Database.ColumnDefinition ColPrjEntityId { get; private set; } 

		public TblUsr_PrjUser() : base()
		{
			Name = "TblUsr_PrjUser";
			var ctf = LORDAVIO.Client.Database.CXDatabaseApplication.Current.ColumnTypeFactory;

			// Id keeps the pattern where the third flag is false, as in the other project tables
			// that carry a Timestamp.
			ColId = AddColumn("Id", ctf.Int32(), false, true, false);			
			ColPrjUserCode = AddColumn("PrjUserCode", ctf.String(), false, false, false);			
			ColHasImage = AddColumn("HasImage", ctf.Boolean(), false, false, false);			
			ColIsRestricted = AddColumn("IsRestricted", ctf.Boolean(), false, false, false);			
			// IsEnabledInMobile and IsEnabledInAPI are separate Boolean columns, so each one is
			// stored and read on its own.
			ColIsEnabledInMobile = AddColumn("IsEnabledInMobile", ctf.Boolean(), false, false, false);			
			ColIsEnabledInAPI = AddColumn("IsEnabledInAPI", ctf.Boolean(), false, false, false);			
			// UserRole is an Int32, not a String, so it holds a number rather than the Code text
			// kept in TblUsr_PrjRole.
			ColUserRole = AddColumn("UserRole", ctf.Int32(), false, false, false);			
			ColTitle = AddColumn("Title", ctf.String(), false, false, false);			
			// DateStart and DateEnd are DateTime columns, while Timestamp below is Int64; the two
			// kinds of time value are not stored the same way.
			ColDateStart = AddColumn("DateStart", ctf.DateTime(), false, false, false);			
			ColDateEnd = AddColumn("DateEnd", ctf.DateTime(), false, false, false);			
			ColEmployeNo = AddColumn("EmployeNo", ctf.String(), false, false, false);			
			ColStatus = AddColumn("Status", ctf.Int32(), false, false, false);			
			ColTimestamp = AddColumn("Timestamp", ctf.Int64(), false, false, false);			
			ColDescription = AddColumn("Description", ctf.String(), false, false, false);			
			ColGlobalUserId = AddColumn("GlobalUserId", ctf.Int32(), false, false, false);			
			ColContactId = AddColumn("ContactId", ctf.Int32(), false, false, false);			
			ColUserEmailId = AddColumn("UserEmailId", ctf.Int32(), false, false, false);			
			ColPrjCompanyId = AddColumn("PrjCompanyId", ctf.Int32(), false, false, false);			
			ColProjectId = AddColumn("ProjectId", ctf.Int32(), false, false, false);			
			// IsOnlyOutstanding is one more Boolean per user, added after the reference columns
			// and before PrjEntityId.
			ColIsOnlyOutstanding = AddColumn("IsOnlyOutstanding", ctf.Boolean(), false, false, false);			
			ColPrjEntityId = AddColumn("PrjEntityId", ctf.Int32(), false, false, false);			
		}


	}
	/// <summary>
	/// Each row holds two user ids, UsrPrjUserId and PrjUserId, plus IsViewable. Both are plain
	/// Int32 columns, so which user a row is about depends on how other code fills them.
	/// </summary>
	public class TblUsr_PrjUser_Security : LORDAVIO.Client.Database.TableBase
	{

		public LORDAVIO.Client.Database.ColumnDefinition ColId { get; private set; } 
		public LORDAVIO.Client.Database.ColumnDefinition ColUsrPrjUserId { get; private set; } 
		public LORDAVIO.Client.Database.ColumnDefinition ColPrjUserId { get; private set; } 
		public LORDAVIO.Client.Database.ColumnDefinition ColIsViewable { get; private set; } 

		public TblUsr_PrjUser_Security() : base()
		{
			Name = "TblUsr_PrjUser_Security";
			var ctf = LORDAVIO.Client.Database.CXDatabaseApplication.Current.ColumnTypeFactory;

			ColId = AddColumn("Id", ctf.Int32(), false, true, true);			
			ColUsrPrjUserId = AddColumn("UsrPrjUserId", ctf.Int32(), false, false, false);			
			ColPrjUserId = AddColumn("PrjUserId", ctf.Int32(), false, false, false);			
			ColIsViewable = AddColumn("IsViewable", ctf.Boolean(), false, false, false);			
		}


	}
	/// <summary>
	/// Each row records one DocCode string for a given PrjUserId and ProjectId, keyed by its own
	/// Id, which has the third flag set.
	/// </summary>
	public class TblUsr_SelectedDocCode : LORDAVIO.Client.Database.TableBase
	{

		public LORDAVIO.Client.Database.ColumnDefinition ColId { get; private set; } 
		public LORDAVIO.Client.Database.ColumnDefinition ColDocCode { get; private set; } 
		public LORDAVIO.Client.Database.ColumnDefinition ColPrjUserId { get; private set; } 
		public LORDAVIO.Client.Database.ColumnDefinition ColProjectId { get; private set; } 

		public TblUsr_SelectedDocCode() : base()
		{
			Name = "TblUsr_SelectedDocCode";
			var ctf = LORDAVIO.Client.Database.CXDatabaseApplication.Current.ColumnTypeFactory;

			ColId = AddColumn("Id", ctf.Int32(), false, true, true);			
			ColDocCode = AddColumn("DocCode", ctf.String(), false, false, false);			
			ColPrjUserId = AddColumn("PrjUserId", ctf.Int32(), false, false, false);			
			ColProjectId = AddColumn("ProjectId", ctf.Int32(), false, false, false);			
		}


	}
	/// <summary>
	/// Schema of a session: the user and project it belongs to, a 64-bit key, login and expiry
	/// DateTimes, session and API client types as Int32, an IsActive flag, a LoginInfoId reference
	/// and a LoginString.
	/// </summary>
	public class TblUsr_Session : LORDAVIO.Client.Database.TableBase
	{

		public LORDAVIO.Client.Database.ColumnDefinition ColId { get; private set; } 
		public LORDAVIO.Client.Database.ColumnDefinition ColPrjUserId { get; private set; } 
		public LORDAVIO.Client.Database.ColumnDefinition ColProjectId { get; private set; } 
		public LORDAVIO.Client.Database.ColumnDefinition ColSessionKey { get; private set; } 
		public LORDAVIO.Client.Database.ColumnDefinition ColLoginDate { get; private set; } 
		public LORDAVIO.Client.Database.ColumnDefinition ColExpireDate { get; private set; } 
		public LORDAVIO.Client.Database.ColumnDefinition ColSessionType { get; private set; } 
		public LORDAVIO.Client.Database.ColumnDefinition ColApiClientType { get; private set; } 
		public LORDAVIO.Client.Database.ColumnDefinition ColIsActive { get; private set; } 
		public LORDAVIO.Client.Database.ColumnDefinition ColLoginInfoId { get; private set; } 
		public LORDAVIO.Client.Database.ColumnDefinition ColLoginString { get; private set; } 

		public TblUsr_Session() : base()
		{
			Name = "TblUsr_Session";
			var ctf = LORDAVIO.Client.Database.CXDatabaseApplication.Current.ColumnTypeFactory;

			ColId = AddColumn("Id", ctf.Int32(), false, true, false);			
			ColPrjUserId = AddColumn("PrjUserId", ctf.Int32(), false, false, false);			
			ColProjectId = AddColumn("ProjectId", ctf.Int32(), false, false, false);			
			// The stored column name is "Key" while the property is ColSessionKey, so a query that
			// names the column by text must use "Key".
			ColSessionKey = AddColumn("Key", ctf.Int64(), false, false, false);			
			ColLoginDate = AddColumn("LoginDate", ctf.DateTime(), false, false, false);			
			ColExpireDate = AddColumn("ExpireDate", ctf.DateTime(), false, false, false);			
			// In the same way the column is named "Type" but is reached through ColSessionType;
			// ApiClientType on the next line keeps matching names.
			ColSessionType = AddColumn("Type", ctf.Int32(), false, false, false);			
			ColApiClientType = AddColumn("ApiClientType", ctf.Int32(), false, false, false);			
			ColIsActive = AddColumn("IsActive", ctf.Boolean(), false, false, false);			
			// LoginInfoId is an Int32 whose name matches TblUsr_LoginInfo, but nothing here ties
			// this column to that table's Id.
			ColLoginInfoId = AddColumn("LoginInfoId", ctf.Int32(), false, false, false);			
			ColLoginString = AddColumn("LoginString", ctf.String(), false, false, false);			
		}


	}
}
