/*
 * Serializable record holding a configuration's name, type and list of active element names.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class ConfigSaveData
{
    public string configName;

    public string configType;

    public List<string> activeElements = new List<string>();
}
