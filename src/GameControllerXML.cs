/*
 * Places scene objects from a coordinate XML in Resources. Each layer element's X and Y attributes
 * become a world position, and objects take those positions in order, with rising sorting order.
 * After placement, each object's distance from the first is printed. A separate method copies
 * layer names from the coordinate file into a language XML and saves it under the application data
 * path.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;
using System;
using UnityEngine.UI;

public class GameControllerXML : MonoBehaviour
{
    string xmlFrom;

    string xmlPath;

    float tempX;
    float tempY;

    public GameObject[] objects;
    private string xmlCopyFrom;
    private string xmlCopyTo;
    private string xmlFromPath;
    private string xmlToPath;
    private string nodeTag = "layer";
    List<Vector3> positions = new List<Vector3>();

    void Start()
    {        
        ParseXMLAndArrangeElements();
        DistanceBetweenElements();
    }

    void ParseXMLAndArrangeElements()
    {
        xmlPath = "XML/Coordinates/Coordinates_Level_1";

         TextAsset tempXML = Resources.Load(xmlPath) as TextAsset;
         xmlFrom = tempXML.ToString();

         XmlDocument xmldoc = new XmlDocument();
         // With no resolver set, external references in the XML are not loaded.
         xmldoc.XmlResolver = null;
         xmldoc.LoadXml(xmlFrom);

         XmlNodeList xmlnodeList = xmldoc.GetElementsByTagName(nodeTag);
         foreach (XmlNode node in xmlnodeList)
         {
             XmlAttributeCollection att = node.Attributes;
             foreach (XmlAttribute attribute in att)
             {
                 // A position is added only when Y is seen, and it uses the last X read, so X must
                 // come before Y in each layer element.
                 if (attribute.Name.Equals("X"))
                 {
                     // Pixel coordinates are centred and scaled to units. For example, X 1124 and
                     // Y 412 give (1.0, 1.0), with z fixed at 115.
                     tempX = (float.Parse(attribute.Value) - 1024) / 100;                       
                 }
                 if (attribute.Name.Equals("Y"))
                 {
                     tempY = -(float.Parse(attribute.Value) - 512) / 100;
                     positions.Add(new Vector3(tempX, tempY, 115));
                 }
             }
         }

        // Object k takes positions[k + 1], so the first layer's position is never used and the XML
        // needs at least objects.Length + 1 layers. Sorting order k draws later objects on top.
        for (int i = 1; i < objects.Length+1; i++)
        {
            objects[i-1].transform.position = positions[i];
            objects[i-1].transform.Find("AnimationHolder/Picture").GetComponent<Renderer>().sortingOrder = i-1;
        }
    }

    void CopyFromOneToAnotherXML()
    {
        xmlFromPath = "XML/Coordinates/Coordinates_Level_1";
        xmlToPath = "XML/Languages/Language_eng";

        TextAsset tempXMLFrom = Resources.Load(xmlFromPath) as TextAsset;
        xmlCopyFrom = tempXMLFrom.ToString();

        XmlDocument xmldocFrom = new XmlDocument();
        xmldocFrom.XmlResolver = null;
        xmldocFrom.LoadXml(xmlCopyFrom);

        TextAsset tempXMLTo = Resources.Load(xmlToPath) as TextAsset;
        xmlCopyTo = tempXMLTo.ToString();

        XmlDocument xmldocTo = new XmlDocument();
        xmldocTo.XmlResolver = null;
        xmldocTo.LoadXml(xmlCopyTo);

        XmlElement root    = xmldocTo.DocumentElement;

        XmlNode xmlNodeComment = xmldocTo.CreateNode(XmlNodeType.Comment, "test komentar", string.Empty);
        xmlNodeComment.InnerText = "proveravanje";
        root.AppendChild(xmlNodeComment);

        XmlNodeList xmlnodeList = xmldocFrom.GetElementsByTagName(nodeTag);
        foreach (XmlNode node in xmlnodeList)
        {
            XmlAttributeCollection att = node.Attributes;
            foreach (XmlAttribute attribute in att)
            {
                // Each layer name except Background is appended as an "xml" element, after the
                // comment node added above.
                if (attribute.Name.Equals("name") && attribute.Value != "Background")
                { 
                    XmlNode xmlNode = xmldocTo.CreateNode(XmlNodeType.Element, "xml", string.Empty);
                    xmlNode.InnerText = attribute.Value;
                    root.AppendChild(xmlNode);
                }
            }
        }
        xmldocTo.Save(Application.dataPath + "/Resources/XML/Languages/Language_eng.xml"); 
    }



    void DistanceBetweenElements()
    { 
        for (int i = 0; i < objects.Length; i++)
        {
            // The first line printed is always 0, the distance from objects[0] to itself.
            print("UNITY: " + Vector3.Distance(objects[i].transform.position, objects[0].transform.position));
        }     
    }
}
