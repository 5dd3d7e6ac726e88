/*
 * Reads the header, body, footer or global item lists of an output design from XML and writes them
 * back. Load looks for the single OutputItems element, then the list element named after the item
 * type, and builds an OutputItem for each match. Save creates the list element under a given
 * parent and lets each item write itself. Load adds to whatever the collection already holds and
 * never clears it.
 */
using System.Collections.Generic;
using System.Xml;

namespace TORMETO.OutputTools
{
    public class OutputItemCollection : List<OutputItem>
    {
        internal OutputItemCollection() { }

        internal void Load(XmlElement outputDesign, string outputItemName)
        {
            XmlNodeList outputItems = outputDesign.GetElementsByTagName("OutputItems");
            OutputDesignLayout.ValidateSingleNodeList(outputItems, "OutputItems");
            XmlElement outputItemsElement = (XmlElement)outputItems[0];

            string listName = outputItemName + "s"; //HeaderItem -> HeaderItems
            XmlNodeList itemList = outputItemsElement.GetElementsByTagName(listName);
            // When this check returns false, the list is treated as absent and nothing is loaded.
            if (!OutputDesignLayout.ValidateSingleOrEmptyNodeList(itemList, listName))
            {
                return;
            }

            // GetElementsByTagName matches at any depth under the list element, not just its
            // direct children.
            foreach (XmlElement itemElement in ((XmlElement)itemList[0]).GetElementsByTagName(outputItemName))
            {
                base.Add(OutputItem.Load(itemElement, outputItemName));
            }
        }

        internal void Save(XmlDocument designLayoutDocument, XmlElement outputItems, OutputClass outputClass)
        {
            // An empty collection writes no list element at all, so no empty list tag appears in
            // the output.
            if (base.Count == 0)
            {
                return;
            }

            string listName = string.Empty;
            string itemName = string.Empty;

            switch (outputClass)
            {
                case OutputClass.Header:
                    listName = "HeaderItems";
                    itemName = "HeaderItem";
                    break;
                case OutputClass.Body:
                    listName = "BodyItems";
                    itemName = "BodyItem";
                    break;
                case OutputClass.Footer:
                    listName = "FooterItems";
                    itemName = "FooterItem";
                    break;
                case OutputClass.Global:
                    listName = "GlobalItems";
                    itemName = "GlobalItem";
                    break;
            }

            XmlElement layoutItems = designLayoutDocument.CreateElement(listName);
            outputItems.AppendChild(layoutItems);
            foreach (OutputItem item in this)
            {
                item.Save(designLayoutDocument, layoutItems, itemName);
            }
        }
    }
}
