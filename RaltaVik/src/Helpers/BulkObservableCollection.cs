/*
 * Extends ObservableCollection so batches of changes raise a single refresh instead of one event
 * per item. A nesting counter tracks suspensions; while it is above zero, collection-changed
 * events are swallowed and only recorded, and when the outermost suspension ends the class raises
 * Count and Item[] property changes plus one Reset. The bulk methods write straight to the
 * protected Items list inside such a suspension, and SuspendToken lets callers do the same with a
 * using block.
 */
using System.Collections.Specialized;
using System.ComponentModel;
using System.Collections.ObjectModel;
using Newtonsoft.Json;
using System.Text.Json.Serialization;


namespace RaltaVik.Helpers
{
    [Newtonsoft.Json.JsonArray]
    public class BulkObservableCollection<T> : ObservableCollection<T>
    {
        private bool _suppressNotification;
        private int _suspendCounter; // Pour gérer les suspensions imbriquées
        private bool _hasChangesWhileSuspended; // Indique si des changements ont été faits pendant la suspension

        [System.Text.Json.Serialization.JsonConstructor]
        public BulkObservableCollection() : base()
        { }

        public BulkObservableCollection(IEnumerable<T> collection) : base(collection)
        { }

        /// <summary>
        /// Each call must be balanced by one ResumeUpdate or token disposal; notifications stay off
        /// until the counter returns to zero.
        /// </summary>
        public void SuspendUpdate()
        {
            _suspendCounter++;
            _suppressNotification = true;
        }

        public void ResumeUpdate()
        {
            // Extra resumes are clamped at zero, so the counter never goes negative; two suspends
            // and one resume leave it at 1 with events still suppressed.
            if (_suspendCounter > 0)
            {
                _suspendCounter--;
            }

            if (_suspendCounter == 0)
            {
                _suppressNotification = false;
                if (_hasChangesWhileSuspended)
                {
                    OnPropertyChanged(new PropertyChangedEventArgs("Count"));
                    OnPropertyChanged(new PropertyChangedEventArgs("Item[]"));
                    OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
                    _hasChangesWhileSuspended = false;
                }
            }
        }

        public IDisposable SuspendNotifications()
        {
            return new SuspendToken(this);
        }

        // Add items in bulk (one notification for all new items)
        public void AddRange(IEnumerable<T> items)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            SuspendUpdate();
            foreach (var item in items)
            {
                // Writing to Items bypasses InsertItem, so no per-item CollectionChanged or
                // PropertyChanged events fire here.
                Items.Add(item);
            }
            // Set even when the input was empty, so an empty AddRange still ends with a Reset;
            // inside a nested suspension the flag waits for the outermost resume.
            _hasChangesWhileSuspended = true;
            ResumeUpdate();
        }

        // Remove items matching a predicate (one notification)
        public void RemoveAll(Func<T, bool> predicate)
        {
            if (predicate == null)
                throw new ArgumentNullException(nameof(predicate));

            SuspendUpdate();
            // The snapshot is needed because removing from Items while enumerating it would throw;
            // each snapshot entry removes one equal occurrence, so duplicate matches are all
            // removed.
            var itemsToRemove = this.Items.Where(predicate).ToList();
            foreach (var item in itemsToRemove)
            {
                Items.Remove(item);
            }
            _hasChangesWhileSuspended = true;
            ResumeUpdate();
        }

        // Replace the entire collection (one notification)
        public void ReplaceAll(IEnumerable<T> newItems)
        {
            if (newItems == null)
                throw new ArgumentNullException(nameof(newItems));

            SuspendUpdate();
            Items.Clear();
            foreach (var item in newItems)
            {
                Items.Add(item);
            }
            _hasChangesWhileSuspended = true;
            ResumeUpdate();
        }

        // Sort the collection (one notification)
        public void Sort(Comparison<T> comparison)
        {
            if (comparison == null)
                throw new ArgumentNullException(nameof(comparison));

            SuspendUpdate();
            // Sorts a copy with List.Sort, which is not stable, then rebuilds Items, so equal
            // elements may change relative order.
            var sortedItems = new List<T>(Items);
            sortedItems.Sort(comparison);
            Items.Clear();
            foreach (var item in sortedItems)
            {
                Items.Add(item);
            }
            _hasChangesWhileSuspended = true;
            ResumeUpdate();
        }

        // Disposable token to suspend notifications
        public struct SuspendToken : IDisposable
        {
            private readonly BulkObservableCollection<T> _collection;

            public SuspendToken(BulkObservableCollection<T> collection)
            {
                _collection = collection;
                _collection.SuspendUpdate();
            }

            /// <summary>
            /// Each Dispose call resumes once, so a copied token disposed twice resumes twice.
            /// </summary>
            public void Dispose()
            {
                _collection.ResumeUpdate();
            }
        }

        // Override OnCollectionChanged to respect _suppressNotification
        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            // Ordinary Add or Remove calls made during a suspension land here and set the flag;
            // the base class's own Count and Item[] property-change events are not held back.
            if (_suppressNotification)
            {
                _hasChangesWhileSuspended = true;
                return;
            }

            base.OnCollectionChanged(e);
        }
    }
}
