/*
 * Settings read by Newtonsoft from matching camelCase keys: one int and two doubles.
 */
using Newtonsoft.Json;

public class Config
{
    [JsonProperty("sideSkip")]
    public int sideSkip;

    [JsonProperty("sideMountainPos")]
    public double sideMountainPos;

    [JsonProperty("playerMoveLimit")]
    public double playerMoveLimit;
}
