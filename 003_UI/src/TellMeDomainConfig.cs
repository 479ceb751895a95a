/*
 * Serializable TellMe domain URL and API key, initialized empty rather than null.
 */
using System;

[Serializable]
public class TellMeDomainConfig {
    public string Url = string.Empty;
    public string ApiKey = string.Empty;
}
