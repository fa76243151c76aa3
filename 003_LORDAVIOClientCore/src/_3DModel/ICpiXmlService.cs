/*
 * Service contract for CpiXml and Object3D records. It adds a lookup by one project doc setting
 * id, which returns a single CpiXml, unlike the repository's list-based query.
 */
using System.Collections.Generic;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Connector.ClientObjects;

namespace LORDAVIO.Client.Core._3DModel
{
    public interface ICpiXmlService
    {
        void SaveCpiXml(CpiXml cpiXml);
        CpiXml GetCpiXml(int id);
        CpiXml GetCpiXmlByPrjDocSettingId(int prjDocSettingId);

        IList<CpiXml> GetCpiXmlsByPrjDocSetting(IList<int> prjDocSettingIds);

        void SaveObject3D(Object3D object3D);
        Object3D GetOject3D(string guid);
    }
}
