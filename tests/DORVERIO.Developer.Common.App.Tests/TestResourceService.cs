/*
 * Tests resource lookup through the shared ResourceService.Manager, registering a
 * TestResourceManager before each test. Each test calls small helpers that fetch an image, an icon
 * or a message, label or menu string for an enum key. The helpers then assert either null, meaning
 * no resource was found, or an expected value. The string helpers pass the same seven dummy
 * arguments with every lookup. EnsureAllEnumsExist requires every ETextResource value to resolve
 * to at least one kind of resource.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DORVERIO.Developer.Common.App.Services;
using DORVERIO.Developer.Common.UI;

namespace DORVERIO.Developer.Common.App.Tests {
	[TestClass]
	public class TestResourceService {
		/// <summary>
		/// Seven arguments passed with each string lookup in this class, so entries that take
		/// arguments can still be fetched.
		/// </summary>
		protected string[] _dummyArgs = new string[] { "one", "two", "three", "four", "five", "six", "seven" };

		/// <summary>
		/// Runs before every test method, so TestEnum keys can be resolved by the time any test
		/// looks them up.
		/// </summary>
		[TestInitialize]
		public void InitializeTests() {
			ResourceService.Manager.Register(new TestResourceManager());
		}
		
		[TestMethod]
		public void EnumTest()
		{
			// Uses the GetString overload without arguments; ButtonClose under the Menu type must
			// read exactly Close.
			Assert.AreEqual<string>( ResourceService.Manager.GetString(EResourceType.Menu, ETextResource.ButtonClose ), "Close", "Enum to name and fetch string works" );
		}

		[TestMethod]
		public void NoResource()
		{
			// The missing key must give null for every lookup kind, not a default image or string.
			TestImage( TestEnum.GarbageNoIDontExistPlease, false );
			TestIcon( TestEnum.GarbageNoIDontExistPlease, false );
			TestMessage( TestEnum.GarbageNoIDontExistPlease, null );
			TestLabel( TestEnum.GarbageNoIDontExistPlease, null );
			TestMenu( TestEnum.GarbageNoIDontExistPlease, null );
		}

		[TestMethod]
		public void ResourceOnlyInCommon()
		{
			// An ETextResource key rather than a TestEnum one, so it has to resolve through the
			// common resources.
			TestMessage( ETextResource.MessageFileLocked, "File Locked." );
		}

		[TestMethod]
		public void ResourceOnlyInApp()
		{
			TestImage( TestEnum.TestOnly, true );
			TestIcon( TestEnum.TestOnlyIcon, true );
			TestMessage( TestEnum.TestOnly, "TestOnly Message" );
			TestLabel( TestEnum.TestOnly, "TestOnly Label" );
			TestMenu( TestEnum.TestOnly, "TestOnly Menu" );
		}

		[TestMethod]
		public void ResourceInBoth()
		{
			// Keys defined in both sets; the asserted strings are the values expected when both
			// sets hold the key.
			TestImage( TestEnum.TestBoth, true );
			TestIcon( TestEnum.TestBothIcon, true );
			TestMessage( TestEnum.TestBoth, "TestBoth Test Message" );
			TestLabel( TestEnum.TestBoth, "TestBoth Test Label" );
			TestMenu( TestEnum.TestBoth, "TestBoth Test Menu" );
		}

		[TestMethod]
		public void EnsureAllEnumsExist()
		{
			// Names of ETextResource values for which no image, icon or string of any type was
			// found.
			List<string> missing = new List<string>();
			foreach ( ETextResource ResourceEnum in Enum.GetValues( typeof( ETextResource ) ) )
			{
				if ( !TestForAnyResource( ResourceEnum ) )
				{
					missing.Add( ResourceEnum.ToString() );
				}
			}
			string list = string.Join( " / ", missing.ToArray() );
			// On failure the message lists the names joined by slashes, e.g. "Missing Entries: A /
			// B".
			Assert.AreEqual<int>(0, missing.Count, "Missing Entries: "+list);
		}

		[TestMethod]
		public void EnsureNoEnumClashes()
		{
			Dictionary<string, List<string>> enumMap = new Dictionary<string, List<string>>();
			foreach ( ETextResource ResourceEnum in Enum.GetValues( typeof( ETextResource ) ) )
			{
				// Each enum name maps to the list of apps that define it; every entry is seeded
				// with common.
				enumMap[ResourceEnum.ToString()] = new List<string>( new string[] { "common" } );
			}
			string result = "";
			bool failed = false;
			foreach ( string ResourceEnum in enumMap.Keys )
			{
				// A name fails when its list holds more than one app, and the message then names
				// every such app, comma separated.
				if ( enumMap[ResourceEnum].Count > 1 )
				{
					result += "The enum name: " + ResourceEnum.ToString() + " appears in multiple apps: " + string.Join( ", ", enumMap[ResourceEnum].ToArray() );
					failed = true;
				}
			}
			Assert.IsFalse( failed, result );
		}
		
		void TestImage( Enum resource, bool valid )
		{
			System.Drawing.Image info = ResourceService.Manager.GetImage( resource );
			if ( valid ) {
				Assert.IsNotNull( info );
			}
			else {
				Assert.IsNull( info );
			}
		}

		void TestIcon( Enum resource, bool valid )
		{
			System.Drawing.Icon info = ResourceService.Manager.GetIcon( resource );
			if ( valid ) {
				Assert.IsNotNull( info );
			}
			else {
				Assert.IsNull( info );
			}
		}
		
		/// <summary>
		/// True when any of the five lookups (image, icon, message, label or menu) returns
		/// non-null; all five are fetched before the check.
		/// </summary>
		bool TestForAnyResource( Enum resource )
		{
			System.Drawing.Image image = ResourceService.Manager.GetImage( resource );
			System.Drawing.Icon icon = ResourceService.Manager.GetIcon( resource );
			string message = ResourceService.Manager.GetString( EResourceType.Message, resource, _dummyArgs );
			string label = ResourceService.Manager.GetString( EResourceType.Label, resource, _dummyArgs );
			string text = ResourceService.Manager.GetString( EResourceType.Menu, resource, _dummyArgs );
			return image != null || icon != null || message != null || label != null || text != null;
		}

		/// <summary>
		/// Message lookup with the dummy arguments; passing null as result asserts that no message
		/// exists for the key.
		/// </summary>
		void TestMessage( Enum resource, string result )
		{
			Assert.AreEqual<string>( ResourceService.Manager.GetString( EResourceType.Message, resource, _dummyArgs ), result, resource.ToString() + " - is correct for message string" );
		}

		/// <summary>
		/// Same check as TestMessage, but for the Label resource type.
		/// </summary>
		void TestLabel( Enum resource, string result )
		{
			Assert.AreEqual<string>( ResourceService.Manager.GetString( EResourceType.Label, resource, _dummyArgs ), result, resource.ToString() + " - is correct for label string" );
		}

		/// <summary>
		/// Same check as TestMessage, but for the Menu resource type.
		/// </summary>
		void TestMenu( Enum resource, string result )
		{
			Assert.AreEqual<string>( ResourceService.Manager.GetString( EResourceType.Menu, resource, _dummyArgs ), result, resource.ToString() + " - is correct for menu string" );
		}
	}
}
