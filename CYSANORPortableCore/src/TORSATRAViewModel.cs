/*
 * A view model base that adds nothing to ResponseEntityBase; its constructor chains to the base,
 * so Status starts as OK.
 */
using System;

namespace CYSANOR.PortableCore
{
    [Serializable]
    public class TORSATRAViewModel : CYSANOR.PortableCore.ResponseEntities.ResponseEntityBase
    {
        public TORSATRAViewModel()
            : base()
        { }
    }
}
