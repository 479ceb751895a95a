/*
 * Serializable wrapper so an Adjust SDK AdjustEnvironment can sit inside ApplicationConfigs.
 */
using System;
using com.adjust.sdk;

[Serializable]
public class AdjustToolEnvironment
{
    public AdjustEnvironment AdjustEnvironment;
}
