using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.IO;
using System.Linq;
using SceneNG.Business;
using SceneNG.Data;
using SceneNG.SvcWcfBddSceneNg;
using SceneNG.Utils;
using Microsoft.CSharp;
using Xunit;

namespace SceneNG.Tests
{
    public class ToolsTests
    {
        [Fact]
        public void GaussIsUndoneByDegaussWithTheSameKey()
        {
            string crypted, clear;
            Tools.Gauss("Mot de passe", "clé", out crypted);
            Assert.NotEqual("Mot de passe", crypted);
            Tools.Degauss(crypted, "clé", out clear);
            Assert.Equal("Mot de passe", clear);
        }

        [Fact]
        public void ParseLienFtpReadsALinkAndRefusesWhatIsNotFtp()
        {
            string server, user, password, filePath;
            int port;
            Assert.True(Tools.ParseLienFtp("ftp://bob:secret@recorder:2121/videos/a.mp4", out server, out port, out user, out password, out filePath));
            Assert.Equal(new object[] { "recorder", 2121, "bob", "secret", "videos/a.mp4" }, new object[] { server, port, user, password, filePath });

            Assert.True(Tools.ParseLienFtp("ftp://recorder/a.avi", out server, out port, out user, out password, out filePath));
            Assert.Equal(new object[] { "recorder", 21, "", "", "a.avi" }, new object[] { server, port, user, password, filePath });

            Assert.False(Tools.ParseLienFtp("http://recorder/a.avi", out server, out port, out user, out password, out filePath));
        }

        [Fact]
        public void FormatFilePathNamesARecordingFromItsRecorderDatesAndExtension()
        {
            string path, filename;
            bool ok = Tools.FormatFilePath("Bus 12", "3", "45", new DateTime(2026, 1, 2, 3, 4, 5), new DateTime(2026, 1, 2, 3, 14, 5),
                                           Tools.ParseExtension("ftp://recorder/videos/v.mp4"), out path, out filename);
            Assert.True(ok);
            Assert.Equal("Bus 12", path);
            Assert.Equal("2026-01-02_03h04m05s_2026-01-02_03h14m05s_(Id3_45).mp4", filename);
        }
    }

    public class TranslatorTests
    {
        [Fact]
        public void TheShippedFileLoadsAndTranslatesAKeyWithArguments()
        {
            Languages.Load();
            Assert.True(Translator.LoadingOK);
            Assert.Equal("Erreur de configuration : le paramètre DbServerHostname est absent.", Translator.Translate("BDD_ERROR_CONFIG#1", "DbServerHostname"));
        }

        [Fact]
        public void AnUnknownKeyFormatsItself()
        {
            Assert.Equal("Recorder 7 unknown", Translator.Translate("Recorder {0} unknown", 7));
        }

        [Fact]
        public void ALineWithTwoUnquotedSemicolonsIsRefused()
        {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(Path.Combine(dir, "Languages"));
            File.WriteAllLines(Path.Combine(dir, "Languages", "xx.txt"), new[] { "header", "BAD_KEY;one;two" });
            Exception ex = Assert.Throws<Exception>(() => Translator.Load(dir, "xx"));
            Assert.Contains("BAD_KEY;one;two", ex.Message);
        }
    }

    public class TracerTests
    {
        private static void TraceInfoAndDebug()
        {
            StringWriter writer = new StringWriter();
            Console.SetOut(writer);
            Translator.Load(AppDomain.CurrentDomain.BaseDirectory, "fr");
            Tracer.TraceInfo("BDD_ERROR_CONFIG#1", "RequestTimeout");
            Tracer.TraceDebug("Not printed");
            AppDomain.CurrentDomain.SetData("result", writer.ToString());
        }

        [Fact]
        public void TraceInfoWritesTheTranslatedLineAndALevelNotToPrintWritesNothing()
        {
            string output = (string)Isolated.Run(TraceInfoAndDebug);
            Assert.Equal("Info     : \tErreur de configuration : le paramètre RequestTimeout est absent.", output.TrimEnd());
        }

        [Fact]
        public void MissingSettingsKeepTheTraceOnWithItsLevelAndTime()
        {
            string output = (string)Isolated.Run(TraceInfoAndDebug, "Debug_LogEnabled", null, "Debug_AfficherNiveau", null, "Debug_AfficherHeure", null);
            Assert.Matches(@"^Info     : .+ - .+:\d{3} : \tErreur de configuration : le paramètre RequestTimeout est absent\.\s*$", output);
        }

        [Fact]
        public void AFatalErrorEndsTheProcessWithAFailureCode()
        {
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TraceFatal.exe");
            CompilerParameters parameters = new CompilerParameters(new[] { typeof(Tracer).Assembly.Location }, exe) { GenerateExecutable = true };
            CompilerResults compiled = new CSharpCodeProvider().CompileAssemblyFromSource(parameters,
                "public static class Program { public static void Main() { SceneNG.Utils.Tracer.TraceFatal(\"Fatal\"); } }");
            Assert.Empty(compiled.Errors);
            Process process = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\"") { UseShellExecute = false, RedirectStandardOutput = true });
            string output = process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            Assert.Contains("Fatal", output);
            Assert.Equal(1, process.ExitCode);
        }
    }

    public class TableDeReferenceTests
    {
        [Fact]
        public void AddValeursMapsSystemIdsToDatabaseIdsAndLeavesOutUnknownValues()
        {
            TableDeReference table = new TableDeReference(typeof(EtatAvancement));
            EtatAvancement enCours = EtatAvancement.CreateEtatAvancement(13, (sbyte)EnumEtatAvancement.EN_COURS, "En cours");
            table.AddValeurs(new[] { enCours, EtatAvancement.CreateEtatAvancement(19, 99, "Inconnu") }, true);

            Assert.Equal((sbyte)13, table.GetIdBdd<EtatAvancement>((sbyte)EnumEtatAvancement.EN_COURS));
            Assert.Same(enCours, table.GetValeur<EtatAvancement>((sbyte)EnumEtatAvancement.EN_COURS));
            Assert.Equal("En cours", table.GetLibelle(enCours));
            Assert.Equal("En cours", table.GetLibelle((sbyte)13));
            Assert.Null(table.GetLibelle((sbyte)19));
            Assert.Null(table.GetIdBdd<EtatAvancement>(99));
        }

        [Fact]
        public void RowsThatAreNoEnumLoadByDatabaseId()
        {
            TableDeReference table = new TableDeReference(typeof(Langue));
            Langue langue = new Langue { idTblRefLangue = 62, value = 2, libelle = "Deutsch" };
            table.AddValeurs(new[] { langue }, false);

            Assert.Equal("Deutsch", table.GetLibelle((sbyte)62));
            Assert.Same(langue, table.GetValeurs<Langue>().Single());
            Assert.Null(table.GetIdBdd<Langue>(2));
        }
    }
}
