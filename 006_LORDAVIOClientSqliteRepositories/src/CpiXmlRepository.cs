/*
 * Stores and reads two kinds of records, CpiXml and Object3D, through the shared SqliteSession.
 * Each save hands the object to SaveOrUpdate and, on an exception, logs it with the object instead
 * of throwing. Reads build a typed query with a filter and run it on the same session.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core;
using LORDAVIO.Client.Core._3DModel;
using LORDAVIO.Client.Database.Sqlite.Mapping;
using LORDAVIO.Client.Database.Sqlite.OperationHelpers;

namespace LORDAVIO.Client.Sqlite.Repositories
{
    public class CpiXmlRepository : ICpiXmlRepository
    {
        /// <summary>
        /// Failures are logged and swallowed, as in the other repositories.
        /// </summary>
        public void SaveCpiXml(CpiXml cpiXml)
        {
            try
            {
                SqliteSession.SaveOrUpdate(cpiXml);
            }
            catch (Exception ex)
            {
                LogHelper.Error(this, ex, new object[] { cpiXml });
            }
        }

        /// <summary>
        /// Returns null when no record has this id; FirstOrDefault takes the first match if several
        /// share it.
        /// </summary>
        public CpiXml GetCpiXml(int id)
        {
            return SqliteSession.Query(SqliteSession.CreateQuery<CpiXml>()
                    .Where(x => x.Id == id)
            ).FirstOrDefault();
        }

        /// <summary>
        /// An empty or null id list gives an empty list without a query.
        /// </summary>
        public IList<CpiXml> GetCpiXmlsByPrjDocSetting(IList<int> prjDocSettingIds)
        {
            if (prjDocSettingIds == null || !prjDocSettingIds.Any())
            {
                return new List<CpiXml>();
            }
            var query = SqliteSession.CreateQuery<CpiXml>();
            // The ids become an IN condition on the PrjDocSettingId column, each boxed to object.
            // For example, ids [4, 7] match rows whose PrjDocSettingId is 4 or 7.
            query.Where(new InCondition(query.FromClassMapTable.Table.GetColumn("PrjDocSettingId"), "", prjDocSettingIds.Select(x => (object)x).ToArray()));
            return SqliteSession.Query(query).ToList();
        }

        /// <summary>
        /// Like SaveCpiXml, a failure is logged with the object and not rethrown, so the caller
        /// cannot tell that the save failed.
        /// </summary>
        public void SaveObject3D(Object3D object3D)
        {
            try
            {
                SqliteSession.SaveOrUpdate(object3D);
            }
            catch (Exception ex)
            {
                LogHelper.Error(this, ex, new object[] { object3D });
            }
        }

        /// <summary>
        /// Returns null when no object has this guid.
        /// </summary>
        public Object3D GetOject3D(string guid)
        {
            return SqliteSession.Query(SqliteSession.CreateQuery<Object3D>()
                    .Where(x => x.Guid == guid)
            ).FirstOrDefault();
        }
    }
}
