/*
 * Tests for the shared WorkManager's deferred commits. Each test calls Prepare, queues adds,
 * removes or property changes on a MyBaseClassCollection, then checks the collection before and
 * after Commit. MyChangeSubscriber is built around the collection with flags that the assertions
 * tie to a veto, to re-entrant adds, deletes or changes during Commit, or to a cancel. The two
 * overall tests attach progress and error subscribers to the manager's publications and then run
 * twenty changes through one job. A nested item that throws from OnCommit checks that a failed
 * Commit returns the manager to WorkState.None and lets another thread run a job.
 */
using DORVERIO.Developer.Common;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DORVERIO.Developer.Infrastructure.Common.Tests
{
    /// <summary>
    /// Use this to define simple tests
    /// </summary>
    public enum TestType
    {
        none,
        propertyChange, propertyChangeCancel, propertyChangeQueued, propertyChangeCancelQueued,

        progress, progressCancel
    }

    /// <summary>
    /// MSTest does not fix the order in which these tests run. All of them go through the one
    /// WorkManager.Instance, and each starts its work with Prepare and ends it with Commit.
    /// </summary>
    [TestClass]
    public class WorkManagerTest
    {
        /// <summary>
        /// Simple test of overall progress counting
        /// </summary>
        [TestMethod]
        public void OverallTestProgress()
        {
            // No veto flag or CommitState is passed here, unlike in the veto and re-entrant tests
            // further down.
            MyBaseClassCollection proxy = new MyBaseClassCollection();
            MyChangeSubscriber mcs = new MyChangeSubscriber(proxy);
            MyProgressSubscriber pps = new MyProgressSubscriber();

            // pps is subscribed before Prepare, so it is attached for the whole job, from its
            // start through Commit.
            WorkManager.Instance.Publications.ProgressPublication.Subscribe(pps);
            // Prepare opens a job named "TestJob". The second argument is false in every test in
            // this class.
            WorkManager.Instance.Prepare("TestJob", false);

            int count;
            // Twenty items are queued, each with its own subscriptions and a Property2 change, so
            // the job holds both adds and property changes.
            for (count = 0; count < 20; count++)
            {
                MyBaseClass item = proxy.Add("hello " + count.ToString(), count);

                // mcs is attached to both the changing and the changed publication of every item,
                // not just one of them.
                item.Publications.PropertyChangingPublication.Subscribe(mcs);
                item.Publications.PropertyChangedPublication.Subscribe(mcs);
                // The property is changed while the add is still pending in the same job. For
                // example, count 5 is added with 5 and then set to 8.
                item.Property2 = count + 3;
            }

            WorkManager.Instance.Commit();
            // The assertion is constant, so the test fails only if the setup, a property change or
            // Commit throws.
            Assert.IsTrue(true);
        }
        /// <summary>
        /// Simple test of error reporting
        /// </summary>
        [TestMethod]
        public void OverallTestErrors()
        {
            MyBaseClassCollection proxy = new MyBaseClassCollection();
            MyChangeSubscriber mcs = new MyChangeSubscriber(proxy);
            new MyProgressSubscriber();
            // Only the error subscriber is attached to the manager here. The job itself matches
            // OverallTestProgress: 20 adds, each followed by a Property2 change.
            MyErrorSubscriber mes = new MyErrorSubscriber();

            WorkManager.Instance.Publications.ErrorPublication.Subscribe(mes);
            WorkManager.Instance.Prepare("TestJob", false);

            int count;
            for (count = 0; count < 20; count++)
            {
                MyBaseClass item = proxy.Add("hello " + count.ToString(), count);

                item.Publications.PropertyChangingPublication.Subscribe(mcs);
                item.Publications.PropertyChangedPublication.Subscribe(mcs);
                item.Property2 = count + 3;
            }

            WorkManager.Instance.Commit();
            Assert.IsTrue(true);
        }
        /// <summary>
        /// Simple test of observable collection
        /// </summary>
        [TestMethod]
        public void SimpleAdd()
        {
            MyBaseClassCollection proxy = new MyBaseClassCollection();
            MyChangeSubscriber mcs = new MyChangeSubscriber(proxy);

            WorkManager.Instance.Prepare("TestJob", false);
            List<MyBaseClass> origEntries = new List<MyBaseClass>(); // to compare closeness against what got added
            int count;
            for (count = 0; count < 3; count++)
            {
                // Add returns the new item at once, so origEntries keeps the same references that
                // are expected in proxy after Commit.
                MyBaseClass current = proxy.Add("xzy " + count.ToString(), count);
                origEntries.Add(current);
            }

            // Adds are deferred: while the job is open, Count stays 0, and Commit applies them.
            Assert.AreEqual(0, proxy.Count, "no items in the collection yet");
            // Commit returns true when nothing vetoes or cancels. The vetoed tests below expect
            // false instead.
            Assert.IsTrue(WorkManager.Instance.Commit(), "Work Manager Commit passed");
            Assert.AreEqual(3, proxy.Count, "3 items in the collection");

            // None should be left after each item observed
            foreach (MyBaseClass element in proxy)
            {
                // Each committed item must be one of the references returned by Add. Removing each
                // match means a duplicate in proxy would fail Contains. With 3 items and 3
                // matches, origEntries ends empty.
                Assert.IsTrue(origEntries.Contains(element), "Object found in List");
                origEntries.Remove(element);
            }
            Assert.AreEqual(0, origEntries.Count, "All objects found");

        }

        /// <summary>
        /// Simple test of observable collection
        /// </summary>
        [TestMethod]
        public void SimpleDelete()
        {
            MyBaseClassCollection proxy = new MyBaseClassCollection();
            MyChangeSubscriber mcs = new MyChangeSubscriber(proxy);

            // This test passes no veto or re-entrant flags, so the first job only sets up 3
            // committed items for the delete job.
            WorkManager.Instance.Prepare("TestJob", false);
            List<MyBaseClass> origEntries = new List<MyBaseClass>();
            int count;
            for (count = 0; count < 3; count++)
            {
                MyBaseClass current = proxy.Add("xzy " + count.ToString(), count);
            }

            Assert.IsTrue(WorkManager.Instance.Commit(), "Work Manager Commit passed");
            Assert.AreEqual(3, proxy.Count, "3 items in the collection");

            // A second job is opened, so the removals below belong to it and not to the add job
            // that has already committed.
            WorkManager.Instance.Prepare("TestJob", false);
            foreach (MyBaseClass element in proxy)
            {
                // Removing while enumerating proxy relies on Remove being deferred. The next
                // assertion expects all 3 items to stay until Commit.
                proxy.Remove(element);
            }
            Assert.AreEqual(3, proxy.Count, "All objects still there before commit");
            Assert.IsTrue(WorkManager.Instance.Commit(), "Work Manager Commit passed");
            // Only the second Commit empties the collection, going from 3 to 0.
            Assert.AreEqual(0, proxy.Count, "All objects removed in commit");
        }

        /// <summary>
        /// Simple test of observable collection
        /// </summary>
        [TestMethod]
        public void SimpleChange()
        {
            MyBaseClassCollection proxy = new MyBaseClassCollection();
            MyChangeSubscriber mcs = new MyChangeSubscriber(proxy);

            WorkManager.Instance.Prepare("TestJob", false);
            List<MyBaseClass> origEntries = new List<MyBaseClass>(); // to compare closeness against what got added
            int count;
            for (count = 0; count < 3; count++)
            {
                MyBaseClass current = proxy.Add("xzy " + count.ToString(), count);
                origEntries.Add(current);
            }

            Assert.IsTrue(WorkManager.Instance.Commit(), "Work Manager Commit passed");
            Assert.AreEqual(3, proxy.Count, "3 items in the collection");

            // Modify the cached data change it.
            WorkManager.Instance.Prepare("TestJob", false);
            // The changes go through origEntries, the references returned by Add. SimpleAdd checks
            // that these are the same objects proxy holds after the first Commit.
            foreach (MyBaseClass element in origEntries)
            {
                element.Property1 = element.Property1 + " changed";
            }
            // check that it hasn't been changed before the commit
            foreach (MyBaseClass element in proxy)
            {
                // Reads before Commit must still return the committed value. For example, the item
                // reads "xzy 0" and not "xzy 0 changed".
                Assert.IsFalse(element.Property1.EndsWith(" changed"), "changed not added yet");
            }

            // Now commit and check that the property made it.
            Assert.IsTrue(WorkManager.Instance.Commit(), "Work Manager commit");
            foreach (MyBaseClass element in proxy)
            {
                // After Commit, every item's Property1 must carry the appended text.
                Assert.IsTrue(element.Property1.EndsWith(" changed"), "changed added");
            }
        }



        /// <summary>
        /// Simple test of observable collection
        /// </summary>
        [TestMethod]
        public void SimpleAddVetoed()
        {
            MyBaseClassCollection proxy = new MyBaseClassCollection();
            // The assertions tie passing true with CommitState.Primary to a veto of the primary
            // commit: Commit returns false and none of the 3 queued adds is applied.
            MyChangeSubscriber mcs = new MyChangeSubscriber(proxy, true, CommitState.Primary);

            WorkManager.Instance.Prepare("TestJob", false);
            List<MyBaseClass> origEntries = new List<MyBaseClass>(); // to compare closeness against what got added
            int count;
            for (count = 0; count < 3; count++)
            {
                MyBaseClass current = proxy.Add("xzy " + count.ToString(), count);
                origEntries.Add(current);
            }

            Assert.AreEqual(0, proxy.Count, "no items in the collection yet");
            Assert.IsFalse(WorkManager.Instance.Commit(), "Work Manager Commit failed due to Veto");
            // A vetoed Commit must leave the collection as it was before the job, here with 0
            // items.
            Assert.AreEqual(0, proxy.Count, "no items in the collection still");
        }

        /// <summary>
        /// Simple test of observable collection
        /// </summary>
        [TestMethod]
        public void SimpleDeleteVetoed()
        {
            MyBaseClassCollection proxy = new MyBaseClassCollection();

            WorkManager.Instance.Prepare("TestJob", false);
            List<MyBaseClass> origEntries = new List<MyBaseClass>();
            int count;
            for (count = 0; count < 3; count++)
            {
                MyBaseClass current = proxy.Add("xzy " + count.ToString(), count);
            }
            Assert.IsTrue(WorkManager.Instance.Commit(), "Work Manager Commit passed");
            Assert.AreEqual(3, proxy.Count, "3 items in the collection");

            // The vetoing subscriber is created only after the add job has committed, so the 3
            // adds go through and only the delete job meets the veto.
            MyChangeSubscriber mcs = new MyChangeSubscriber(proxy, true, CommitState.Primary);
            WorkManager.Instance.Prepare("TestJob", false);
            foreach (MyBaseClass element in proxy)
            {
                proxy.Remove(element);
            }
            Assert.AreEqual(3, proxy.Count, "All objects still there before commit");
            Assert.IsFalse(WorkManager.Instance.Commit(), "Work Manager Commit failed due to veto");
            // The vetoed delete must leave all 3 items in place.
            Assert.AreEqual(3, proxy.Count, "No objects removed in commit due to veto");
        }

        /// <summary>
        /// Simple test of observable collection
        /// </summary>
        [TestMethod]
        public void SimpleChangeVetoed()
        {
            MyBaseClassCollection proxy = new MyBaseClassCollection();

            WorkManager.Instance.Prepare("TestJob", false);
            List<MyBaseClass> origEntries = new List<MyBaseClass>(); // to compare closeness against what got added
            int count;
            for (count = 0; count < 3; count++)
            {
                MyBaseClass current = proxy.Add("xzy " + count.ToString(), count);
                origEntries.Add(current);
            }

            Assert.IsTrue(WorkManager.Instance.Commit(), "Work Manager Commit passed");
            Assert.AreEqual(3, proxy.Count, "3 items in the collection");

            // As in SimpleDeleteVetoed, the veto is set up only after the first Commit, so it
            // applies just to the rename job.
            MyChangeSubscriber mcs = new MyChangeSubscriber(proxy, true, CommitState.Primary);
            WorkManager.Instance.Prepare("TestJob", false);
            // Modify the cached data change it.
            foreach (MyBaseClass element in origEntries)
            {
                element.Property1 = element.Property1 + " changed";
            }
            // check that it hasn't been changed before the commit
            foreach (MyBaseClass element in proxy)
            {
                Assert.IsFalse(element.Property1.EndsWith(" changed"), "changed not added yet");
            }

            // Now commit and check that the vetoed property did not make it.
            Assert.IsFalse(WorkManager.Instance.Commit(), "Work Manager commit - failed due to veto");
            foreach (MyBaseClass element in proxy)
            {
                // After the vetoed Commit, no queued rename may show up, so no Property1 ends with
                // " changed".
                Assert.IsFalse(element.Property1.EndsWith(" changed"), "changed added");
            }
        }

        /// <summary>
        /// Simple test of observable collection
        /// </summary>
        [TestMethod]
        public void ReEntrantAdd()
        {
            MyBaseClassCollection proxy = new MyBaseClassCollection();
            // With the veto off and ImmediateCommit, the assertions expect one extra
            // MyReEntrantClass for each committed item, added during Commit. So 3 queued adds end
            // as 6 items.
            MyChangeSubscriber mcs = new MyChangeSubscriber(proxy, false, CommitState.ImmediateCommit);

            WorkManager.Instance.Prepare("TestJob", false);
            List<MyBaseClass> origEntries = new List<MyBaseClass>(); // to compare closeness against what got added
            int count;
            for (count = 0; count < 3; count++)
            {
                MyBaseClass current = proxy.Add("xzy " + count.ToString(), count);
                origEntries.Add(current);
            }

            Assert.AreEqual(0, proxy.Count, "no items in the collection yet");
            Assert.IsTrue(WorkManager.Instance.Commit(), "Work Manager Commit passed");
            Assert.AreEqual(6, proxy.Count, "6 items in the collection");

            int reEntrantCount = 0;
            foreach (MyBaseClass element in proxy)
            {
                // Re-entrant items are only counted, since they never entered origEntries. Every
                // other item must match one of the 3 originals.
                if (element is MyReEntrantClass)
                    reEntrantCount++;
                else
                {
                    Assert.IsTrue(origEntries.Contains(element), "Object found in List");
                    origEntries.Remove(element);
                }
            }
            Assert.AreEqual(0, origEntries.Count, "All original objects found");
            // Exactly one re-entrant item is expected per original: 3 originals give 3 re-entrant
            // items.
            Assert.AreEqual(3, reEntrantCount, "All re-entrant objects found");
        }

        /// <summary>
        /// Simple test of observable collection
        /// </summary>
        [TestMethod]
        public void ReEntrantDelete()
        {
            MyBaseClassCollection proxy = new MyBaseClassCollection();
            // ImmediateReverse is expected to undo each add inside the same Commit. Commit still
            // returns true, yet the collection ends with 0 items.
            MyChangeSubscriber mcs = new MyChangeSubscriber(proxy, false, CommitState.ImmediateReverse);

            WorkManager.Instance.Prepare("TestJob", false);
            List<MyBaseClass> origEntries = new List<MyBaseClass>(); // to compare closeness against what got added
            int count;
            for (count = 0; count < 3; count++)
            {
                MyBaseClass current = proxy.Add("xzy " + count.ToString(), count);
                origEntries.Add(current);
            }

            Assert.AreEqual(0, proxy.Count, "no items in the collection yet");
            Assert.IsTrue(WorkManager.Instance.Commit(), "Work Manager Commit passed");
            Assert.AreEqual(0, proxy.Count, "no items in the collection - all removed by re-entrant delete");
        }

        /// <summary>
        /// Simple test of observable collection
        /// </summary>
        [TestMethod]
        public void ReEntrantChange()
        {
            MyBaseClassCollection proxy = new MyBaseClassCollection();
            // With QueuedCommit, each of the 3 added items is expected to have its Property1
            // changed during Commit so that it ends with " reEntrant change".
            MyChangeSubscriber mcs = new MyChangeSubscriber(proxy, false, CommitState.QueuedCommit);

            WorkManager.Instance.Prepare("TestJob", false);
            List<MyBaseClass> origEntries = new List<MyBaseClass>(); // to compare closeness against what got added
            int count;
            for (count = 0; count < 3; count++)
            {
                MyBaseClass current = proxy.Add("xzy " + count.ToString(), count);
                origEntries.Add(current);
            }

            Assert.AreEqual(0, proxy.Count, "no items in the collection yet");
            Assert.IsTrue(WorkManager.Instance.Commit(), "Work Manager Commit passed");
            Assert.AreEqual(3, proxy.Count, "three items add.");
            foreach (MyBaseClass element in proxy)
            {
                // Only the ending is checked, so the part of Property1 before " reEntrant change"
                // is left open.
                Assert.IsTrue(element.Property1.EndsWith(" reEntrant change"), "Item changed during add");
            }
        }
        /// <summary>
        /// Simple test of observable collection
        /// </summary>
        [TestMethod]
        [Ignore] // veto for secondary commit has changed to return false - not handled well by unit test simple
        public void ReEntrantAddVeto()
        {
            MyBaseClassCollection proxy = new MyBaseClassCollection();
            // This is the ReEntrantAdd job with the veto on. The test expects the re-entrant adds
            // to be refused, Commit to return true, and only the 3 originals to remain.
            MyChangeSubscriber mcs = new MyChangeSubscriber(proxy, true, CommitState.ImmediateCommit);

            WorkManager.Instance.Prepare("TestJob", false);
            List<MyBaseClass> origEntries = new List<MyBaseClass>(); // to compare closeness against what got added
            int count;
            for (count = 0; count < 3; count++)
            {
                MyBaseClass current = proxy.Add("xzy " + count.ToString(), count);
                origEntries.Add(current);
            }

            Assert.AreEqual(0, proxy.Count, "no items in the collection yet");
            Assert.IsTrue(WorkManager.Instance.Commit(), "Work Manager Commit false due to veto");
            Assert.AreEqual(3, proxy.Count, "6 items in the collection");
            foreach (MyBaseClass element in proxy)
            {
                Assert.IsTrue(origEntries.Contains(element), "Object found in List");
                origEntries.Remove(element);
            }
            Assert.AreEqual(0, origEntries.Count, "All original objects found");
        }

        /// <summary>
        /// Simple test of observable collection
        /// </summary>
        [TestMethod]
        [Ignore] // veto for secondary commit has changed to return false - not handled well by unit test simple
        public void ReEntrantDeleteVeto()
        {
            MyBaseClassCollection proxy = new MyBaseClassCollection();
            // With the veto on and ImmediateReverse, the test expects the re-entrant deletes to be
            // refused, which leaves the 3 queued adds in place.
            MyChangeSubscriber mcs = new MyChangeSubscriber(proxy, true, CommitState.ImmediateReverse);

            WorkManager.Instance.Prepare("TestJob", false);
            List<MyBaseClass> origEntries = new List<MyBaseClass>(); // to compare closeness against what got added
            int count;
            for (count = 0; count < 3; count++)
            {
                MyBaseClass current = proxy.Add("xzy " + count.ToString(), count);
                origEntries.Add(current);
            }

            Assert.AreEqual(0, proxy.Count, "no items in the collection yet");
            Assert.IsTrue(WorkManager.Instance.Commit(), "Work Manager Commit false due to veto");
            Assert.AreEqual(3, proxy.Count, "delete vetoed so 3 items added");
        }

        /// <summary>
        /// Simple test of observable collection
        /// </summary>
        [TestMethod]
        [Ignore] // veto for secondary commit has changed to return false - not handled well by unit test simple
        public void ReEntrantChangeVeto()
        {
            MyBaseClassCollection proxy = new MyBaseClassCollection();
            // With the veto on and QueuedCommit, the test expects the 3 items to be added and none
            // of them to end with the re-entrant suffix.
            MyChangeSubscriber mcs = new MyChangeSubscriber(proxy, true, CommitState.QueuedCommit);

            WorkManager.Instance.Prepare("TestJob", false);
            List<MyBaseClass> origEntries = new List<MyBaseClass>(); // to compare closeness against what got added
            int count;
            for (count = 0; count < 3; count++)
            {
                MyBaseClass current = proxy.Add("xzy " + count.ToString(), count);
                origEntries.Add(current);
            }

            Assert.AreEqual(0, proxy.Count, "no items in the collection yet");
            Assert.IsTrue(WorkManager.Instance.Commit(), "Work Manager Commit false due to veto");
            Assert.AreEqual(3, proxy.Count, "three items add.");
            foreach (MyBaseClass element in proxy)
            {
                Assert.IsFalse(element.Property1.EndsWith(" reEntrant change"), "Item not changed during add");
            }
        }



        /// <summary>
        /// Simple test of observable collection
        /// </summary>
        [TestMethod]
        [Ignore] // record count of cancel not returned from the commit
        public void SimpleCancel()
        {
            MyBaseClassCollection proxy = new MyBaseClassCollection();
            // The fourth argument, true, together with CommitState.Primary, is paired with an
            // expected cancel of the primary commit: Commit returns false and nothing is added.
            MyChangeSubscriber mcs = new MyChangeSubscriber(proxy, false, CommitState.Primary, true);

            WorkManager.Instance.Prepare("TestJob", false);
            List<MyBaseClass> origEntries = new List<MyBaseClass>(); // to compare closeness against what got added
            int count;
            for (count = 0; count < 3; count++)
            {
                MyBaseClass current = proxy.Add("xzy " + count.ToString(), count);
                origEntries.Add(current);
            }

            Assert.AreEqual(0, proxy.Count, "no items in the collection yet");
            Assert.IsFalse(WorkManager.Instance.Commit(), "Work Manager Commit failed - canceled");
            Assert.AreEqual(0, proxy.Count, "no items in the collection");
        }
        /// <summary>
        /// Simple test of observable collection
        /// </summary>
        [TestMethod]
        [Ignore] // record count of cancel not returned from the commit
        public void ReEntrantCancel()
        {
            MyBaseClassCollection proxy = new MyBaseClassCollection();
            // Here the cancel is combined with ImmediateCommit. Only the re-entrant step is
            // expected to cancel, so Commit returns true and the collection holds just the 3
            // primary adds, not 6 as in ReEntrantAdd.
            MyChangeSubscriber mcs = new MyChangeSubscriber(proxy, false, CommitState.ImmediateCommit, true);

            WorkManager.Instance.Prepare("TestJob", false);
            List<MyBaseClass> origEntries = new List<MyBaseClass>(); // to compare closeness against what got added
            int count;
            for (count = 0; count < 3; count++)
            {
                MyBaseClass current = proxy.Add("xzy " + count.ToString(), count);
                origEntries.Add(current);
            }

            Assert.AreEqual(0, proxy.Count, "no items in the collection yet");
            Assert.IsTrue(WorkManager.Instance.Commit(), "Work Manager Commit passed - secondary canceled only");
            Assert.AreEqual(3, proxy.Count, "3 items in the collection - from primary commit");
        }

        /// <summary>
        /// A commit that throws leaves the work manager free for the next job, another thread's too
        /// </summary>
        [TestMethod]
        public void CommitThatThrowsReleasesTheWorkManager()
        {
            // No subscriber is created. The job holds just one add, of an item whose OnCommit
            // throws.
            WorkManager.Instance.Prepare("TestJob", false);
            // The collection is not kept in a variable. The test expects the pending add to reach
            // the item's OnCommit during Commit anyway.
            new MyBaseClassCollection().Add(new MyThrowingClass());
            // The InvalidOperationException thrown in OnCommit must come out of Commit with that
            // exception type.
            Assert.ThrowsException<InvalidOperationException>(() => WorkManager.Instance.Commit());
            // Even after the throw, the manager must be back in WorkState.None.
            Assert.AreEqual(WorkState.None, WorkManager.Instance.WorkState);
            // A full Prepare and Commit on a thread-pool thread must finish within 5000 ms. Wait
            // returns false on timeout and fails the assertion, so a manager left busy by the
            // failed job would show up here.
            Assert.IsTrue(System.Threading.Tasks.Task.Run(() => { WorkManager.Instance.Prepare("Next", false); WorkManager.Instance.Commit(); }).Wait(5000));
        }

        /// <summary>
        /// This test item's commit fails, which sends Commit down its exception path.
        /// </summary>
        private class MyThrowingClass : MyBaseClass
        {
            /// <summary>
            /// It uses the same name-and-number constructor that the collection's Add(string, int)
            /// calls take.
            /// </summary>
            public MyThrowingClass() : base("throwing", 0) { }

            /// <summary>
            /// It throws for every commitType and ignores changedProperties, so this item can never
            /// commit.
            /// </summary>
            protected override bool OnCommit(CommitState commitType, ICollection<PropertyItem> changedProperties)
            {
                throw new InvalidOperationException();
            }
        }
    }
}
