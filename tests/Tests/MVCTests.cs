/*
 * Checks the DDay.MVC manager's access restrictions, not-found handling, controller notices, state
 * stack and collection replacement. Each test instance pushes a fresh state on the shared
 * MVCManager.Current and registers _Thing as model "Thing"; Dispose pops that state, so nothing
 * registered by a test survives it. _Thing implements both restricted interfaces, so one object
 * exercises both attributes depending on which context asks for it.
 */
using System.Collections.Generic;
using DDay.MVC;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Refused to views and to lookups with no context, but returned to models.
    /// </summary>
    [RestrictedFromView]
    public interface IHiddenFromViews { }

    /// <summary>
    /// Refused only when a model is the requesting context.
    /// </summary>
    [RestrictedFromModel]
    public interface IHiddenFromModels { }

    /// <summary>The MVC library's rules, each test in a state of its own on MVCManager.Current.</summary>
    public class MVCTests : System.IDisposable
    {
        private class Thing : IHiddenFromViews, IHiddenFromModels { }

        /// <summary>
        /// Keeps a list of the views it has been told about, adding on wire-up and removing on
        /// teardown.
        /// </summary>
        private class RecordingController : ControllerBase
        {
            public List<object> Views = new List<object>();
            public RecordingController(IMVCManager mvcManager) : base(mvcManager) { }
            protected override void WireupView(object view) { Views.Add(view); }
            protected override void TeardownView(object view) { Views.Remove(view); }
        }

        private IMVCManager _MVCManager = MVCManager.Current;
        private Thing _Thing = new Thing();

        public MVCTests()
        {
            // The push comes before SetModel, so PopState in Dispose also drops "Thing".
            _MVCManager.PushState();
            _MVCManager.SetModel("Thing", _Thing);
        }

        public void Dispose()
        {
            _MVCManager.PopState();
        }

        [Fact]
        public void RestrictedFromViewIsRefusedToAViewAndToNoContextButNotToAModel()
        {
            ViewBase view = new ViewBase(_MVCManager);
            IHiddenFromViews found;

            Assert.Throws<ObjectRestrictedException>(() => view.GetModel<IHiddenFromViews>("Thing"));
            // Where GetModel throws, TryGetModel returns false.
            Assert.False(view.TryGetModel<IHiddenFromViews>("Thing", out found));
            // The manager's own GetModel, called without a context, is refused like a view.
            Assert.Throws<ObjectRestrictedException>(() => _MVCManager.GetModel<IHiddenFromViews>("Thing"));
            Assert.Same(_Thing, new ModelBase(_MVCManager).GetModel<IHiddenFromViews>("Thing"));
        }

        [Fact]
        public void RestrictedFromModelIsRefusedToAModelOnly()
        {
            Assert.Throws<ObjectRestrictedException>(() => new ModelBase(_MVCManager).GetModel<IHiddenFromModels>("Thing"));
            Assert.Same(_Thing, new ViewBase(_MVCManager).GetModel<IHiddenFromModels>("Thing"));
        }

        [Fact]
        public void UnrestrictedContextGetsBothAndTheManagerIsNoContext()
        {
            object context = new UnrestrictedMVCAccessContext();

            Assert.Same(_Thing, _MVCManager.GetModel<IHiddenFromViews>(context, "Thing"));
            Assert.Same(_Thing, _MVCManager.GetModel<IHiddenFromModels>(context, "Thing"));
            // Passing the manager itself as the context is rejected outright.
            Assert.Throws<InvalidContextException>(() => _MVCManager.GetModel<object>(_MVCManager, "Thing"));
        }

        [Fact]
        public void MissingNamesThrowWhileTryGetReturnsFalse()
        {
            object found;

            Assert.Throws<ModelNotFoundException>(() => _MVCManager.GetModel<object>("Missing"));
            // A name that exists but holds a different type (_Thing is not a string) also counts
            // as not found.
            Assert.Throws<ModelNotFoundException>(() => _MVCManager.GetModel<string>("Thing"));
            Assert.False(_MVCManager.TryGetModel<object>("Missing", out found));
            Assert.Throws<ViewNotFoundException>(() => _MVCManager.GetView<object>("Missing"));
            Assert.False(_MVCManager.TryGetView<object>("Missing", out found));
        }

        [Fact]
        public void ControllerWiresUpAViewSetAfterItAndTearsItDownWhenRemoved()
        {
            // The controller is created before the view is set and is still wired to it.
            RecordingController controller = new RecordingController(_MVCManager);
            object view = new object();

            _MVCManager.SetView("Recorded", view);
            Assert.Contains(view, controller.Views);

            _MVCManager.RemoveView("Recorded");
            Assert.DoesNotContain(view, controller.Views);
        }

        [Fact]
        public void PushedStateSeesWhatWasBeforeAndPopDropsWhatWasSetSince()
        {
            object found;
            // This second push nests inside the constructor's state, and the lookups below show it
            // still sees "Thing".
            _MVCManager.PushState();
            Assert.Same(_Thing, _MVCManager.GetModel<object>("Thing"));

            _MVCManager.SetModel("Since", new object());
            _MVCManager.SetView("Since", new object());
            _MVCManager.PopState();

            Assert.False(_MVCManager.TryGetModel<object>("Since", out found));
            Assert.False(_MVCManager.TryGetView<object>("Since", out found));
            Assert.Same(_Thing, _MVCManager.GetModel<object>("Thing"));
        }

        [Fact]
        public void ACollectionSetInPlaceOfTheCurrentOneTakesOverItsNotices()
        {
            List<object> changed = new List<object>();
            IModelCollection oldModels = _MVCManager.ModelCollection;
            IViewCollection oldViews = _MVCManager.ViewCollection;
            _MVCManager.ModelChanged += (sender, e) => changed.Add(e.Object);
            _MVCManager.ViewChanged += (sender, e) => changed.Add(e.Object);
            // MVCManager.Current is the same manager as _MVCManager, so both collections are
            // replaced under the handlers added above.
            MVCManager.Current.ModelCollection = new ModelCollection();
            MVCManager.Current.ViewCollection = new ViewCollection();

            oldModels.SetModel("Stale", "old model");
            oldViews.SetView("Stale", "old view");
            _MVCManager.SetModel("Fresh", "new model");
            _MVCManager.SetView("Fresh", "new view");

            // Only the "Fresh" values arrive, one notice each: sets on the detached old
            // collections no longer reach the manager's events.
            Assert.Equal(new object[] { "new model", "new view" }, changed);
        }
    }
}
