/*
 * Makes Json.NET use each CLR member's own name as its JSON property name.
 */
using Newtonsoft.Json.Serialization;
using System;
using System.Collections.Generic;

namespace DalroVo.Business
{
    public class JSONLongNameContractResolver : DefaultContractResolver
    {
        protected override IList<Newtonsoft.Json.Serialization.JsonProperty> CreateProperties(Type type, Newtonsoft.Json.MemberSerialization memberSerialization)
        {
            IList<Newtonsoft.Json.Serialization.JsonProperty> props = base.CreateProperties(type, memberSerialization);
            // Runs after the base resolver has applied attribute names and naming strategies and
            // overrides them. For example, a member CustomerName marked with JsonProperty name
            // "cn" is written and read as "CustomerName".
            foreach (Newtonsoft.Json.Serialization.JsonProperty prop in props)
            {
                //action here  simple name - > long name
                prop.PropertyName = prop.UnderlyingName;
            }
            return props;
        }
    }
}
