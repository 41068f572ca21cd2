/*
 * Describes one menu entry with strings, a bool and three timer-related members. TimerAktif is an
 * int, not a bool, so values other than 0 and 1 can appear, and TimerValue reads as 0 when unset.
 */
namespace BrimeVex.SolvaNor.BusinessEntities.Response
{
    public class TerminalSolMenuItem
    {
        public string AlanID { get; set; }

        public string AlanAdi { get; set; }

        public string AlanTipKodu { get; set; }

        public string IconCss { get; set; }

        public string Link { get; set; }

        public bool Secili { get; set; }

        public string GirisYapmisSubUserName { get; set; }

        public int TimerAktif { get; set; }

        public int TimerValue { get; set; }

        public string TimerStatusCode { get; set; }

        public string TimerObjectID { get; set; }

        public string TimerObjectTypeID { get; set; }
    }
}
