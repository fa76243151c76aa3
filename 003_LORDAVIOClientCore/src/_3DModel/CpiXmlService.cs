/*
 * Stores and fetches CpiXml records and 3D objects through the injected ICpiXmlRepository. The
 * single-setting lookup reuses the batch query.
 */
using System.Collections.Generic;
using System.Linq;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Core._3DModel;

namespace LORDAVIO.Client.Core._3DModel
{
    public class CpiXmlService : ICpiXmlService
    {
        private ICpiXmlRepository _cpiXmlRepository;

        public CpiXmlService(ICpiXmlRepository cpiXmlRepository)
        {
            _cpiXmlRepository = cpiXmlRepository;
        }

        #region ICpiXmlService 成员

        public void SaveCpiXml(CpiXml cpiXml)
        {
            _cpiXmlRepository.SaveCpiXml(cpiXml);
        }

        public CpiXml GetCpiXml(int id)
        {
            return _cpiXmlRepository.GetCpiXml(id);
        }

        public CpiXml GetCpiXmlByPrjDocSettingId(int prjDocSettingId)
        {
            // The single id is wrapped in a one-item list for the batch query. FirstOrDefault
            // returns null when nothing matches, and only the first record in the repository's
            // order when several do.
            return GetCpiXmlsByPrjDocSetting(new List<int>() { prjDocSettingId }).FirstOrDefault();
        }

        public IList<CpiXml> GetCpiXmlsByPrjDocSetting(IList<int> prjDocSettingIds)
        {
            return _cpiXmlRepository.GetCpiXmlsByPrjDocSetting(prjDocSettingIds);
        }

        public void SaveObject3D(Object3D object3D)
        {
            _cpiXmlRepository.SaveObject3D(object3D);
        }

        public Object3D GetOject3D(string guid)
        {
            return _cpiXmlRepository.GetOject3D(guid);
        }

        #endregion
    }
}
