/*
 * Response holding list rendering settings; page size and paging flag are both nullable, so an
 * unset value stays distinguishable.
 */
using CYSANOR.PortableCore.ResponseEntities;
using System;

namespace BrimeVex.SolvaNor.BusinessEntities.Response
{
    public class CoreRenderingListeAyarlariResponse : ResponseEntityBase
    {
        public int? PageSize { get; set; }
        public Boolean? AllowPaging { get; set; }
    }

}
