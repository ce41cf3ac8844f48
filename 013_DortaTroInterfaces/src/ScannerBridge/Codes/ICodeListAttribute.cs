using BradaVio.Interfaces.ActionSelectionSMK;

namespace DortaTro.Interfaces.ScannerBridge.Codes
{
    /// <summary>
    /// A label-value pair of one code line.
    /// </summary>
    public interface ICodeListAttribute
    {
        /// <summary>
        /// Use this LabelType property to determine which attribute is a top level header and which are
        /// details that should be associated with the header.
        /// </summary>
        /// <para>Example:</para>
        /// <para>SYSTEM national rev: 48138-2</para>
        /// <para>Where SYSTEM corresponds to the LabelType ak_TOP_LEVEL_HEADER and national rev says:8138-2 says ak_NR</para>
        /// <summary>
        /// The enum type of the Attribute. e.g. ak_NR, ak_PN
        /// </summary>
        CodeAttributeType CodeListAttributeType { get; }

        string AttributeValue { get; set; }
    }
}
