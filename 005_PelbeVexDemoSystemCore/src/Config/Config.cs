/*
 * Holds the project's three top-level settings: soundtrack, main sequence and default time
 * provider, each a required parameter named after its XML tag. Parse fills all three from one XML
 * node and Serialize joins their XML fragments into one string. Link then swaps the time
 * provider's reference for an element from the repository, so it must run after Parse and after
 * that repository is filled.
 */
using System.Xml;
using PelbeVex.DemoSystem.Core.Parameters.Types;
using PelbeVex.DemoSystem.Core.Parameters;
using PelbeVex.DemoSystem.Core.Repositories;
using PelbeVex.DemoSystem.Core.Elements.Demo;

namespace PelbeVex.DemoSystem.Core.Config
{
    using System.Xml;

    public class Config
    {
        StringParameter soundtrack;
        SequenceParameter mainSequence;
        ElementParameter defaultTimeProvider;

        public StringParameter Soundtrack
        {
            get
            {
                return soundtrack;
            }
        }

        public SequenceParameter MainSequence
        {
            get
            {
                return mainSequence;
            }
        }

        public ElementParameter DefaultTimeProvider
        {
            get
            {
                return defaultTimeProvider;
            }
        }

        public Config()
        {
            soundtrack = new StringParameter("soundtrack", true);
            mainSequence = new SequenceParameter("mainsequence", true);
            defaultTimeProvider = new ElementParameter("defaulttimeprovider", true);
        }

        /// <summary>
        /// Each parameter reads its own tag from the same node, so the order of these calls does
        /// not change the result.
        /// </summary>
        public void Parse(XmlNode xmlData)
        {
            soundtrack.Parse(xmlData);
            mainSequence.Parse(xmlData);
            defaultTimeProvider.Parse(xmlData);
        }
        public string Serialize()
        {
            string xmlData = "";
            // The write order here (time provider, main sequence, soundtrack) is the reverse of
            // the parse order, so a round trip reorders the tags.
            xmlData += defaultTimeProvider.Serialize();
            xmlData += mainSequence.Serialize();
            xmlData += soundtrack.Serialize();
            return xmlData;
        }

        /// <summary>
        /// Only the time provider is resolved here. The main sequence parameter is not linked by
        /// this method.
        /// </summary>
        public void Link(ElementsRepository elmRepository)
        {
            defaultTimeProvider.LinkToElement(elmRepository);
        }
    }
}
