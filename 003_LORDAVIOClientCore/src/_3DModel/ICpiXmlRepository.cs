/*
 * Saves and loads CpiXml records by id or by a list of project doc setting ids. It also saves and
 * loads Object3D records, looked up by a string guid.
 */
using System.Collections.Generic;
using LORDAVIO.Client.Connector.CXApi;
using LORDAVIO.Client.Connector.ClientObjects;

namespace LORDAVIO.Client.Core._3DModel
{
    public interface ICpiXmlRepository
    {
        void SaveCpiXml(CpiXml cpiXml);
        CpiXml GetCpiXml(int id);

        IList<CpiXml> GetCpiXmlsByPrjDocSetting(IList<int> prjDocSettingIds);

        void SaveObject3D(Object3D object3D);
        Object3D GetOject3D(string guid);

    }
}
