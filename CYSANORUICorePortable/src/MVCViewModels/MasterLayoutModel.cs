/*
 * Holds layout display settings as eight string properties and two boolean visibility flags, with
 * no logic of its own; nothing here checks the format of the values, so whatever fills the object
 * decides it.
 */
namespace CYSANOR.UICorePortable.MVCViewModels
{
    public class MasterLayoutModel
    {
        public string UstBarArkaPlanBaslangicRengi { get; set; }
        public string UstBarArkaPlanBitisRengi { get; set; }
        public string UstBarYaziRengi { get; set; }
        public string UstBarSayfaBasligiRengi { get; set; }
        public string UstBarSagKoseButonRenkleri { get; set; }
        public string UstBarSagKoseButonRenkleriVurguluDurumda { get; set; }
        public string SolMenuArkaPlanRengi { get; set; }
        public string LogoSource { get; set; }
        public bool IntranetVisible { get; set; }
        public bool ERPVisible { get; set; }
    }
}
