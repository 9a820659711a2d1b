/*
 * Declares one conversion, from an XML input string to a text string.
 */
namespace ElveZa
{
    public interface IConvertXML
    {
        string XmlToText(string xmlIn);
    }
}
