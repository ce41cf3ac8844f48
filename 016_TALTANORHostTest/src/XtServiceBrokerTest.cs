/*
 * Checks that a broker initialised with null loads as many service providers as the
 * XtServiceProviders section of the test app.config has child nodes.
 */
using System;
using System.Xml;
using NUnit.Framework;

using DortaTro.XtFramework;

namespace TALTANOR.Host.Test
{
	/// <summary>
	/// Tests for XtServiceBroker.
	/// </summary>
	[TestFixture()]
	public class XtServiceBrokerTest
	{
        /// <summary>
        /// Test LoadProvidersFromConfig ensures all modules load from configuration 'XtServiceProviders'
        /// </summary>
        [Test]
        [Description("Ensures all service providers in app.config 'XtFramework/XtServiceProviders' section load and initialise correctly")]
        public void LoadProvidersFromConfigTest()
        {
            XmlDocument doc = new XmlDocument();
            doc.Load("config files\\app.config");

            XmlNode node = doc.SelectSingleNode("configuration/XtFramework/XtServiceProviders");
            Assert.IsNotNull(node, "Failed to load 'XtServiceProviders' section from app.config");
            Assert.IsNotNull(node.ChildNodes, "Failed to load 'XtServiceProviders' section from app.config");

            int providers = node.ChildNodes.Count;

            XtServiceBroker broker = new XtServiceBroker();
            // The broker reads the running program's configuration, not the document loaded above,
            // so the counts match only when that file is the test's configuration.
            broker.Initialize(null);
            Assert.AreEqual(providers, broker.Providers.Count,
                "Failed to initialise shopstream connect service providers from configuration");
        }
	}
}
