/*
 * Carries a page event's URL and a Cancel flag that stays false until a handler sets it.
 */
using System;

namespace DalroVo.CustomControls
{
    public class PageEventArgs : EventArgs
    {
        public string Url { get; set; }
        public bool Cancel { get; set; }

        public PageEventArgs(string Url)
        {
            this.Url = Url;
        }
    }
}
