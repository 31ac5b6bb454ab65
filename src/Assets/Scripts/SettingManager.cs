/*
 * Reads rules.xml from the application's data folder and stores the text of the POWERPLANT_DESC
 * element in powerPlantDesc. The constructor remembers which element of interest is open and
 * accepts text nodes only while it is.
 */
using UnityEngine;
using System.Xml;
using System.IO;

public class SettingManager
{
    public string powerPlantDesc;

    public SettingManager()
    {
        string sr = File.ReadAllText(Application.dataPath + "/rules.xml");
        using (XmlReader reader = XmlReader.Create(new StringReader(sr)))
        {
            // The string "null" marks that no tracked element is open. Any end tag resets it, so
            // text after a nested child's closing tag is skipped. If several POWERPLANT_DESC
            // elements appear, the last one wins.
            string element = "null";
            while (reader.Read())
            {
                switch (reader.NodeType)
                {
                    case XmlNodeType.Element:
                        switch (reader.Name) {
                            case "POWERPLANT_DESC":
                                element = reader.Name;
                                break;
                        }
                        break;
                    case XmlNodeType.EndElement:
                        element = "null";
                        break;
                    case XmlNodeType.Text:
                        switch (element)
                        {
                            case "POWERPLANT_DESC":
                                powerPlantDesc = reader.Value;
                                break;
                        }
                        break;
                }
            }
        }
    }

}
