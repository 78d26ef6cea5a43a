/*
 * Root of the configuration JSON: general and Android-keyed status and trap entries, plus the
 * Stage array under the data key.
 */
using Newtonsoft.Json;

public class RemoteData
{
    [JsonProperty("status")]
    public Status Status { get; set; }

    [JsonProperty("status_android")]
    public Status StatusAndroid { get; set; }

    [JsonProperty("trap")]
    public Trap[] Trap { get; set; }

    [JsonProperty("trap_android")]
    public Trap[] TrapAndroid { get; set; }

    [JsonProperty("data")]
    public Stage[] data { get; set; }
}
