/*
 * Three NUnit tests drive Firefox to a restaurant search page, type "or" into the restaurant field
 * and check the text of one suggestion row. They differ only in how they wait for that row: not at
 * all, with an explicit wait, or with an implicit wait. Setup makes a fresh driver before each
 * test and TearDown ends it afterwards, so tests share no browser session.
 */
using System;
using NUnit.Framework;
using OpenQA.Selenium;
using OpenQA.Selenium.Firefox;
using OpenQA.Selenium.Support.UI;

namespace WaitExample
{
    [TestFixture]
    public class SeleniumWait
    {
        private IWebDriver _driver;

        [SetUp]
        public void Setup()
        {
            _driver = new FirefoxDriver();            
        }

        [Test]
        public void Search_ShouldReturn_CorrectRestaurantName()
        {
            _driver.Navigate().GoToUrl("http://www.bookatable.com/");
            IWebElement element = _driver.FindElement(By.Name("ddRestaurants"));
            element.Click();
            element.SendKeys("or");          
            // With no wait, this lookup runs right after typing and throws NoSuchElementException
            // if the row is not yet rendered.
            IWebElement result = _driver.FindElement(By.ClassName("ac-row-110457"));
            // Text joins the row's name and city lines with the platform's newline (CRLF on Windows).
            Assert.That(result.Text, Is.EqualTo("A la cloche d'Or" + Environment.NewLine + "Paris, France"));
        }

        [Test]
        public void Search_ShouldReturn_CorrectRestaurantName_WithExplicitWait()
        {
            _driver.Navigate().GoToUrl("http://www.bookatable.com/");
            IWebElement element = _driver.FindElement(By.Name("ddRestaurants"));
            element.Click();
            element.SendKeys("or");

            var wait = new WebDriverWait(_driver, TimeSpan.FromSeconds(4));
            // Until polls the lambda, skipping NotFoundException, until it returns an element;
            // after 4 seconds it throws WebDriverTimeoutException.
            IWebElement result = wait.Until(x => x.FindElement(By.ClassName("ac-row-110457")));

            Assert.That(result.Text, Is.EqualTo("A la cloche d'Or" + Environment.NewLine + "Paris, France"));
        }

        [Test]
        public void Search_ShouldReturn_CorrectRestaurantName_WithImplicitWait()
        {
            _driver.Navigate().GoToUrl("http://www.bookatable.com/");
            IWebElement element = _driver.FindElement(By.Name("ddRestaurants"));
            element.Click();
            element.SendKeys("or");

            // The implicit wait makes every later FindElement in this session retry for up to 4
            // seconds.
            _driver.Manage().Timeouts().ImplicitWait = TimeSpan.FromSeconds(4);
            IWebElement result = _driver.FindElement(By.ClassName("ac-row-110457"));

            Assert.That(result.Text, Is.EqualTo("A la cloche d'Or" + Environment.NewLine + "Paris, France"));
        }

        [TearDown]
        public void TearDown()
        {
            _driver.Close();            
            // Quit ends the session and stops the driver service, so none is left running.
            _driver.Quit();
        }
    }
}
