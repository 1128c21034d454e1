/*
 * Models a JSON payload whose "status" key holds an array of objects, each object carrying its own
 * "status" and "message" strings.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace ServiceContract.drarolia.Public
{

    public class InfoDictionary
    {
        [JsonProperty("status")]
        public List<UseInfo> Status { get; set; }
    }

    public class UseInfo
    {
        [JsonProperty("status")]
        public string Status { get; set; }

        [JsonProperty("message")]
        public string Message { get; set; }
    }
}
