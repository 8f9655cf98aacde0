using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using SceneNG.Business;
using SceneNG.Utils;
using SvcWcfBddScene4;
using Xunit;

namespace SceneNG.Tests
{
    /// <summary>
    /// The data service stand-in on the port of the tests' App.config, and a DbManager joined to it.
    /// </summary>
    public class StandIn : IDisposable
    {
        public readonly Service Service;
        public readonly DbManager Db;

        public StandIn()
        {
            Languages.Load();
            Service = new Service(8086, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Seed.xml"));
            Service.Start();
            Db = new DbManager();
        }

        public void Dispose()
        {
            Service.Stop();
        }
    }

    [CollectionDefinition("StandIn")]
    public class StandInCollection : ICollectionFixture<StandIn>
    {
    }

    /// <summary>
    /// Loads the shipped language file once: Translator refuses a key it already holds.
    /// </summary>
    public static class Languages
    {
        static Languages()
        {
            Translator.Load(AppDomain.CurrentDomain.BaseDirectory, "fr");
        }

        public static void Load()
        {
        }
    }

    /// <summary>
    /// Runs code in a new application domain, with its own statics, whose configuration is the tests' own
    /// with the settings given as key and value changed (removed when the value is null); returns what the
    /// code put in "result".
    /// </summary>
    public static class Isolated
    {
        public static object Run(CrossAppDomainDelegate code, params string[] keysAndValues)
        {
            XDocument config = XDocument.Load(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile);
            XElement settings = config.Root.Element("appSettings");
            for (int i = 0; i < keysAndValues.Length; i += 2)
            {
                string key = keysAndValues[i], value = keysAndValues[i + 1];
                settings.Elements("add").Where(e => (string)e.Attribute("key") == key).Remove();
                if (value != null)
                    settings.Add(new XElement("add", new XAttribute("key", key), new XAttribute("value", value)));
            }
            string file = Path.GetTempFileName();
            config.Save(file);
            AppDomainSetup setup = new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = file };
            AppDomain domain = AppDomain.CreateDomain("Isolated", null, setup);
            try
            {
                domain.DoCallBack(code);
                return domain.GetData("result");
            }
            finally
            {
                AppDomain.Unload(domain);
                File.Delete(file);
            }
        }
    }
}
