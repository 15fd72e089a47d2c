/*
 * Carries the settings of one security flag as JSON data: which flag, whether it is supervisable,
 * the prompt text and a ticket number, each optional and left null when its key is missing.
 */
namespace EvvaRex.Modelos.Shared.ApiCustCare {
    using System = global::System;
    using SecurityFlags = global::EvvaRex.Modelos.Shared.Security.SecurityFlags;
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("NJsonSchema", "14.4.0.0 (NJsonSchema v11.3.2.0 (Newtonsoft.Json v13.0.0.0))")]
    public class SecurityFlagInfo {
        
        /// <summary>
        /// The enum comes from the Security namespace; by default Newtonsoft writes it as a number
        /// and reads a number or a member name.
        /// </summary>
        [global::Newtonsoft.Json.JsonPropertyAttribute("flag", Required=global::Newtonsoft.Json.Required.Default, NullValueHandling=global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public global::EvvaRex.Modelos.Shared.Security.SecurityFlags? Flag {
            get;
            set;
        }
        
        [global::Newtonsoft.Json.JsonPropertyAttribute("supervisable", Required=global::Newtonsoft.Json.Required.Default, NullValueHandling=global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public bool? Supervisable {
            get;
            set;
        }
        
        [global::Newtonsoft.Json.JsonPropertyAttribute("askText", Required=global::Newtonsoft.Json.Required.Default, NullValueHandling=global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public string AskText {
            get;
            set;
        }
        
        /// <summary>
        /// A double stores whole numbers exactly only up to 9,007,199,254,740,992 (2^53); an id of
        /// 12 in JSON reads back as 12.0.
        /// </summary>
        [global::Newtonsoft.Json.JsonPropertyAttribute("ticketId", Required=global::Newtonsoft.Json.Required.Default, NullValueHandling=global::Newtonsoft.Json.NullValueHandling.Ignore)]
        public double? TicketId {
            get;
            set;
        }
    }
}
