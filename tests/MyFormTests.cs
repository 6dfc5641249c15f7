using System.Reflection;
using System.Windows.Forms;
using NUnit.Framework;

namespace SearchnDownload.Tests
{
    /// <summary>
    /// Drives the real main window; its controls and provider are private, so they are read by
    /// name.
    /// </summary>
    [TestFixture]
    public class MyFormTests
    {
        MyForm form;

        internal static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        [SetUp]
        public void ShowForm()
        {
            form = new MyForm();
            form.Show();
            Application.DoEvents();
        }

        [TearDown]
        public void CloseForm()
        {
            form.Dispose();
        }

        [Test]
        public void StartLoadsResourcesAndCreatesTheProvider()
        {
            Assert.IsNotNull(form.Icon);
            Assert.IsNotNull(Field<Button>(form, "btnSeePreview").BackgroundImage);
            Assert.IsInstanceOf<IVideoSearch>(Field<object>(form, "obj"));
        }
    }
}
