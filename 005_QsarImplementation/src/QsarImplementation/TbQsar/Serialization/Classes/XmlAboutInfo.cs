/*
 * Holds a model's about information for XML and presents it through ITbObjectAbout. The interface
 * view converts the stored text pairs into AboutTextPair objects on each read. FillEmptyProperties
 * merges a second instance into this one, so gaps in one source are filled from another.
 */
namespace RENDALOR.Toolbox.Qsars.Serialization.Common
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.Serialization;

    using global::Toolbox.Declarations.Objects;

    [DataContract(Name = "AboutInfo", Namespace = "")]
    public class XmlAboutInfo : ITbObjectAbout
    {
        [DataMember(Order = 0, EmitDefaultValue = false, Name = "Name")]
        public string Name { get; set; }

        [DataMember(Order = 1, EmitDefaultValue = false, Name = "Version")]
        public string Version { get; set; }

        [DataMember(Order = 2, EmitDefaultValue = false, Name = "Authors")]
        public string Authors { get; set; }

        [DataMember(Order = 3, EmitDefaultValue = false, Name = "Donator")]
        public string Donator { get; set; }

        [DataMember(Order = 4, EmitDefaultValue = false, Name = "Disclaimer")]
        public string Disclaimer { get; set; }

        [DataMember(Order = 5, EmitDefaultValue = false, Name = "URL")]
        public string Url { get; set; }

        [DataMember(Order = 6, EmitDefaultValue = false, Name = "Description")]
        public string Description { get; set; }


        [DataMember(Order = 7, EmitDefaultValue = false, Name = "AdditionalTextPairs")]
        public XmlAdditionalTextPairs AdditionalInfo { get; set; }

        [DataMember(Order = 8, EmitDefaultValue = false, Name = "DocumentationFilePath")]
        public string DocumentationFilePath { get; set; }

        /// <summary>
        /// Builds a new list on every get, and a null pair list gives an empty list rather than
        /// null.
        /// </summary>
        IReadOnlyList<AboutTextPair> ITbObjectAbout.AdditionalInfo
        {
            get
            {
                List<AboutTextPair> retVal = new List<AboutTextPair>();
                if (AdditionalInfo == null) return retVal;
                retVal.AddRange(AdditionalInfo.Select(tp => new AboutTextPair(tp.Label, tp.Value)));
                return retVal;
            }
        }

        /// <summary>
        /// Keeps this instance's values and fills only gaps: null or empty strings take the other
        /// value, and pairs are added only for labels not yet present. For example, if this Name is
        /// empty with pairs {X}, and the other has Name "A" with pairs {X, Y}, then Name becomes
        /// "A" and only Y is added. A null other changes nothing.
        /// </summary>
        public void FillEmptyProperties(XmlAboutInfo other)
        {
            if (other == null) return;
            if (string.IsNullOrEmpty(Name)) Name = other.Name;
            if (string.IsNullOrEmpty(Version)) Version = other.Version;
            if (string.IsNullOrEmpty(Authors)) Authors = other.Authors;
            if (string.IsNullOrEmpty(Donator)) Donator = other.Donator;
            if (string.IsNullOrEmpty(Disclaimer)) Disclaimer = other.Disclaimer;
            if (string.IsNullOrEmpty(Url)) Url = other.Url;
            if (string.IsNullOrEmpty(Description)) Description = other.Description;
            if (other.AdditionalInfo != null && other.AdditionalInfo.Count > 0)
            {
                if (AdditionalInfo == null) AdditionalInfo = new XmlAdditionalTextPairs();
                foreach (XmlTextPair textPair in other.AdditionalInfo)
                {
                    // Labels are compared with ordinal, case-sensitive equality. The other
                    // instance's pair object is added itself, not copied, so both instances then
                    // share it.
                    if (!AdditionalInfo.Any(tp => tp.Label.Equals(textPair.Label)))
                    {
                        AdditionalInfo.Add(textPair);
                    }
                }
            }
            if (string.IsNullOrEmpty(DocumentationFilePath)) DocumentationFilePath = other.DocumentationFilePath;
        }
    }
}
