/*
 * One section's hint list, mapped from JSON fields of the same names.
 */
using Newtonsoft.Json;

public class Stage
{
    [JsonProperty("stage_id")]
    public long stage_id { get; set; }

    [JsonProperty("section_id")]
    public long section_id { get; set; }

    [JsonProperty("hints")]
    public string[] hints { get; set; }
}
