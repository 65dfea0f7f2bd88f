/*
 * Opens the shared headless main window and checks that its navigation view carries the AppNav
 * class and shows the Advanced page.
 */
using Avalonia.Headless.XUnit;
using GalaxyBudsClient.Interface.Pages;
using Xunit;

namespace GalaxyBudsClient.Tests {
    public class MainWindowTests {
        [AvaloniaFact]
        public void OpensOnTheAdvancedPageInTheAppNavigation() {
            TestApp.Open();
            Assert.Contains("AppNav", TestApp.Navigation.Classes);
            Assert.IsType<AdvancedPage>(TestApp.Navigation.Content);
        }
    }
}
