/*
 * JSON entry with two doubles read from the avarage and appear keys.
 */
using Newtonsoft.Json;

public class Trap
{
    [JsonProperty("avarage")]
    public double Avarage { get; set; }

    [JsonProperty("appear")]
    public double Appear { get; set; }
}
