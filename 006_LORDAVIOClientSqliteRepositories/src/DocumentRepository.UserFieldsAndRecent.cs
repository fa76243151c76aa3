/*
 * Reads, deletes and saves document user-field values and per-user recent document lists in the
 * local SQLite store, as one part of the document repository. GetUserField loads a user-field
 * value together with its contact, option, document and attachment child lists.
 * DeleteUserFieldSubList removes the child rows and then the value row with raw SQL, and falls
 * back to deleting entity by entity through the session if a statement throws. Recently created
 * document ids are kept per project and user as one comma-joined string:
 * SaveRecentlyCreateDocumentIds writes it, and GetRecentlyCreateDocuments splits it back into
 * numbers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Connector.ClientObjects;
using LORDAVIO.Client.Core;
using System.Text;
using LORDAVIO.Client.Core.Document;
using LORDAVIO.Client.Database.Sqlite;
using LORDAVIO.Client.Database.Sqlite.Mapping;

namespace LORDAVIO.Client.Sqlite.Repositories
{ 
	public partial class DocumentRepository: IDocumentRepository
	{
		public UserfieldValue GetUserField(int ufId)
		{
			// Each option value also loads its UserfieldOption; FirstOrDefault gives null when no
			// row has this id.
			return  SqliteSession.Query(SqliteSession.CreateQuery<UserfieldValue>()
						.LoadOther(u => u.CreateListPropertyQueryPart(t => t.ContactPrjEntities))
				      .LoadOther(u=> u.CreateListPropertyQueryPart(t=> t.UserfieldOptionValues)
				                   .LoadOther(n => n.CreateQueryPart(t => t.UserfieldOption)))
						.LoadOther(u => u.CreateListPropertyQueryPart(t => t.UserfieldDocumentValues))
						.LoadOther(u => u.CreateListPropertyQueryPart(t => t.UserfieldAttachmentValues))
						.Where(x => x.Id == ufId))
						.FirstOrDefault();
	
		}

		/// <summary>
		/// Returns true when every raw SQL delete ran, and false when the session fallback was used
		/// instead.
		/// </summary>
		bool DeleteUserFieldSubList(UserfieldValue uf)
		{
			var ufId = uf.Id;

			try
			{
				var contactPrjEntitySql = new StringBuilder();

				// Child tables are cleared before the TblDoc_UserfieldValue row that they
				// reference.
				contactPrjEntitySql.AppendFormat("delete from TblDoc_UserfieldAttachValue where UserfieldValueId ={0}",
					ufId);

				SqliteClient.Current.ExecuteNonQuery(contactPrjEntitySql.ToString());

				contactPrjEntitySql.Clear();

				contactPrjEntitySql.AppendFormat("delete from TblDoc_UserfieldDocumentValue where UserfieldValueId ={0}",
					ufId);

				SqliteClient.Current.ExecuteNonQuery(contactPrjEntitySql.ToString());

				contactPrjEntitySql.Clear();

				contactPrjEntitySql.AppendFormat("delete from TblDoc_UserfieldOptionValue where UserfieldValueId ={0}",
					ufId);

				SqliteClient.Current.ExecuteNonQuery(contactPrjEntitySql.ToString());

				contactPrjEntitySql.Clear();

				contactPrjEntitySql.AppendFormat("delete from TblDoc_ContactPrjEntityValue where UserfieldValueId ={0}",
					ufId);

				SqliteClient.Current.ExecuteNonQuery(contactPrjEntitySql.ToString());
					
				contactPrjEntitySql.Clear();

				contactPrjEntitySql.AppendFormat("delete  from TblDoc_UserfieldValue where id={0}", ufId);

				SqliteClient.Current.ExecuteNonQuery(contactPrjEntitySql.ToString());

				contactPrjEntitySql.Clear();

				// The pin value is matched by the id held on the user field, not by
				// UserfieldValueId.
				SqliteSession.DeleteByConditions<UserfieldPinValue>(x => x.Id == uf.UserfieldPinValueId);

				return true;
			}
			catch (Exception)
			{
				// Exceptions thrown inside this fallback are not caught here and reach the caller.
				SqliteSession.Delete(uf);

				foreach (var ops in SqliteSession.Query<UserfieldOptionValue>(x => x.UserfieldValueId == ufId).ToList())
				{
					SqliteSession.Delete(ops);
				}

				foreach (var udv in SqliteSession.Query<UserfieldDocumentValue>(x => x.UserfieldValueId == ufId).ToList())
				{
					SqliteSession.Delete(udv);
				}

				foreach (
					var udv in SqliteSession.Query<UserfieldAttachmentValue>(x => x.UserfieldValueId == ufId).ToList())
				{
					SqliteSession.Delete(udv);
				}

				foreach (
					var udv in SqliteSession.Query<ContactPrjEntityValue>(x => x.UserfieldValueId == ufId).ToList())
				{
					SqliteSession.Delete(udv);
				}

				SqliteSession.DeleteByConditions<UserfieldPinValue>(x => x.Id == uf.UserfieldPinValueId);

				return false;
			}

		}

		public IList<CxDocumentLog> GetDocumentLogs(long docId)
		{
			return SqliteSession.Query<CxDocumentLog>(x => x.DocumentId == docId); 
		}

		public void SaveRecentlyCreateDocumentIds(RecentlyCreateDocumentIds recentlyCreateDocumentIds)
		{
			if (recentlyCreateDocumentIds == null)
			{
				return;
			}

			try
			{
				// The condition finds the existing record for this user and project pair. Errors
				// are logged and not rethrown.
				SqliteSession.SaveOrUpdateByConditions(recentlyCreateDocumentIds,
					x => x.PrjUserId == recentlyCreateDocumentIds.PrjUserId && x.ProjectId == recentlyCreateDocumentIds.ProjectId, false);
			}
			catch (Exception ex)
			{
				LogHelper.Error(this, ex, new object[] {recentlyCreateDocumentIds}, null);
			}
		}

		public List<long> GetRecentlyCreateDocuments(int projectId, int prjUserId)
		{
			var recentlyCreateDocumentIds =
				SqliteSession.Query(
					SqliteSession.CreateQuery<RecentlyCreateDocumentIds>()
						.Where(x => x.PrjUserId == prjUserId && x.ProjectId == projectId)
					)
					.FirstOrDefault();

			// When no record is stored, the caller gets an empty list rather than null.
			if (recentlyCreateDocumentIds == null)
			{
				return new List<long>();
			}

		 // For example, "12,7" becomes [12, 7] in stored order. Any piece that is not a number
		 // makes long.Parse throw a FormatException.
		 return	recentlyCreateDocumentIds.DocumentIds.Split(',').Select(x => long.Parse(x)).ToList();
		}
	}
}
