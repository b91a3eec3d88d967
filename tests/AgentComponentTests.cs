/*
 * Drives the agent components against the magnetic engine and checks field values against the pole
 * formula. xUnit makes a new instance of the class for each test, so each test has its own Lua
 * state and list of created ids. Dispose destroys those ids so that no test's magnets add to a
 * later test's fields. It also puts back Time.deltaTime, which one test changes. Owned gives an
 * action an Agent whose table comes from this Lua state, and the probe test compares that table
 * with the callback's self.
 */
using System;
using System.Collections.Generic;
using AgentSystem;
using AgentSystemExtension;
using Autofac;
using DorvaRen;
using Newtonsoft.Json.Linq;
using NLua;
using UnityEngine;
using Xunit;

// There is one magnetic engine per process.
[assembly: CollectionBehavior( DisableTestParallelization = true )]

namespace Tests
{
    /// <summary>
    /// Drives the agent components as the Lua host does; every component a test creates is
    /// destroyed after it.
    /// </summary>
    public class AgentComponentTests : IDisposable
    {
        // On the axis of a bar magnet at the origin (length 0.1, strength 100), 0.25 and 0.3 m
        // from its centre: 1e-7 * 100 * (1 / (d - 0.05)² - 1 / (d + 0.05)²).
        private const float barAt25 = 1.388889e-4f;
        /// <summary>
        /// At 0.3 m: 1/0.25² − 1/0.35² = 16 − 8.163265 = 7.836735, times 1e-5.
        /// </summary>
        private const float barAt30 = 7.836735e-5f;

        private readonly Lua lua = new Lua();
        private readonly List<string> created = new List<string>();
        /// <summary>
        /// Components made through it outlive the test unless destroyed, which is why every id goes
        /// through Create.
        /// </summary>
        private readonly AgentComponent_MagneticEngine engine = new AgentComponent_MagneticEngine();

        public AgentComponentTests()
        {
            lua.LoadCLRPackage();
            // Makes Vector3 callable in the Lua chunks below, as in the sample points of the coil
            // test.
            lua.DoString("import('Stubs', 'UnityEngine')");
        }

        public void Dispose()
        {
            foreach ( var id in created )
            {
                // An id that the test already destroyed only gives false here, as the destroy test
                // shows.
                engine.DestroyMagnetComponent(id);
            }
            // The coil test sets deltaTime to 0.5, and the static value would otherwise carry over
            // into later tests.
            Time.deltaTime = 0.02f;
            lua.Dispose();
        }

        private string Create(int compType, string properties)
        {
            var id = engine.CreateMagnetComponent(compType, properties);
            created.Add(id);
            return id;
        }

        private T Owned<T>(T component) where T : AgentComponentBase
        {
            component.Owner = new Agent { insTable = (LuaTable)lua.DoString("return {}")[0] };
            return component;
        }

        private float FieldX(float x)
        {
            return engine.GetMagneticField(new Vector3(x, 0, 0)).x;
        }

        [Fact]
        public void CreateMagnetComponent_MakesEachTypeWithItsProperties()
        {
            // Strength 200 doubles the field of the default bar, and the unknown key does not stop
            // creation.
            Create(1, "{\"strength\":200,\"unknown\":5}");
            Assert.Equal(2 * barAt25, FieldX(0.25f), 9);

            var magnet = Owned(new AgentComponent_MagnetAction());
            // A MagnetAction binds to a component of any of the four types and then reports that
            // component's id and type.
            for ( int compType = 1; compType <= 4; compType++ )
            {
                var id = Create(compType, "{\"position\":{\"x\":1,\"y\":2,\"z\":3}}");
                Assert.True(magnet.BindComponent(id));
                Assert.Equal(id, magnet.ID);
                Assert.Equal(compType, magnet.Type);
            }

            // An unknown type gives an empty id and no component, so there is nothing to add to
            // created.
            Assert.Equal("", engine.CreateMagnetComponent(5, "{}"));
        }

        [Fact]
        public void DestroyMagnetComponent_RemovesTheField()
        {
            // An empty properties string keeps every default.
            var id = Create(1, "");
            Assert.True(engine.DestroyMagnetComponent(id));
            Assert.Equal(0, FieldX(0.25f));
            Assert.False(engine.DestroyMagnetComponent(id));
        }

        [Fact]
        public void GetMagneticField_SumsThePoleFieldsOfAllMagnets()
        {
            // Beside the bar the field runs back from north to south: -1e-7 * 100 * 0.1 / |r|³,
            // |r|² = 0.05² + 0.25².
            Create(1, "");
            // |r|² = 0.0025 + 0.0625 = 0.065, so |r|³ ≈ 0.016572, and −1e-6 / 0.016572 ≈
            // −6.034e-5. The y parts, +0.25q from the north pole and −0.25q from the south pole,
            // cancel.
            var side = engine.GetMagneticField(new Vector3(0, 0.25f, 0));
            Assert.Equal(-6.034e-5f, side.x, 8);
            Assert.Equal(0, side.y, 9);

            // In the middle of a U-magnet's gap, both tips give 1e-7 * 100 / 0.025².
            Create(2, "{\"position\":{\"x\":0.25,\"y\":0,\"z\":0}}");
            // The tips sit at x = 0.225 (north) and 0.275 (south), each 0.025 from the point. Each
            // gives 1e-5 / 0.000625 = 0.016 along +x, for 0.032 in all, plus the bar's barAt25.
            var field = engine.GetMagneticField(new Vector3(0.25f, 0, 0));
            Assert.Equal(0.032f + barAt25, field.x, 6);
            // Every pole lies on the x axis, so no other component appears.
            Assert.Equal(0, field.y);
            Assert.Equal(0, field.z);
        }

        [Fact]
        public void MagnetAction_PropertiesMoveTheBoundMagnet()
        {
            var magnet = Owned(new AgentComponent_MagnetAction());
            // An unbound action reports an empty id, type −1 and empty properties.
            Assert.Equal("", magnet.ID);
            Assert.Equal(-1, magnet.Type);
            Assert.Equal("", magnet.Properties);
            magnet.Properties = "{\"position\":{\"x\":0.05,\"y\":0,\"z\":0}}";
            // An id that no component has leaves the action unbound.
            Assert.False(magnet.BindComponent("unknown"));

            var id = Create(1, "");
            Assert.True(magnet.BindComponent(id));
            // The bar's centre moves to 0.05, so the point at 0.35 is 0.3 from it and gets
            // barAt30.
            magnet.Properties = "{\"position\":{\"x\":0.05,\"y\":0,\"z\":0}}";
            Assert.Equal(barAt30, FieldX(0.35f), 9);

            // An empty string changes nothing. Reading Properties back gives the bar's fields as
            // JSON, with its position and its defaults.
            magnet.Properties = "";
            Assert.Equal(barAt30, FieldX(0.35f), 9);
            var properties = JObject.Parse(magnet.Properties);
            Assert.Equal(0.05, (double)properties["position"]["x"], 6);
            Assert.Equal(0.1, (double)properties["length"], 6);
            Assert.Equal(1.0, (double)properties["direction"]["x"]);
        }

        [Fact]
        public void GetRotationAngle_DividesByTheWeight()
        {
            Assert.Equal(5.83, engine.GetRotationAngle(1, 1, 1, 1), 2);
        }

        [Fact]
        public void CoilMagnetAction_GivesFluxAndVoltage()
        {
            var bar = Create(1, "{\"direction\":{\"x\":0,\"y\":0,\"z\":1}}");
            var coil = Owned(new AgentComponent_CoilMagnetAction());
            // A bar magnet id does not bind to the coil action, while the coil id on the next line
            // does.
            Assert.False(coil.BindComponent(bar));
            Assert.True(coil.BindComponent(Create(3, "{\"position\":{\"x\":0,\"y\":0,\"z\":0.25}}")));
            // Taken as offsets from the coil at z = 0.25, the points land 0.25 and 0.3 along the
            // bar's axis.
            var points = (LuaTable)lua.DoString("return { Vector3(0, 0, 0), Vector3(0, 0, 0.05) }")[0];

            // 0.01 × (1.388889e-4 + 7.836735e-5) / 2 ≈ 1.086281e-6.
            var mean = 0.01 * (barAt25 + barAt30) / 2;
            Assert.Equal(mean, coil.GetCoilMagneticFlux(bar, 0.01, Vector3.zero, points), 10);
            // A zero vector selects the coil's normal (0, 0, 1), and (0, 0, 2) normalizes to that
            // same vector, so both calls agree.
            Assert.Equal(mean, coil.GetCoilMagneticFlux(bar, 0.01, new Vector3(0, 0, 2), points), 10);
            Assert.Equal(0, coil.GetCoilMagneticFlux("unknown", 0.01, Vector3.zero, points));

            // With deltaTime at 0.5 the result is −10 × 0.01 / 0.5 = −0.2, so the action takes its
            // time step from Time.deltaTime.
            Time.deltaTime = 0.5f;
            Assert.Equal(-0.2, coil.GetCoilMagneticVoltage(0.01, 10), 10);
        }

        [Fact]
        public void MagnetProbeAction_CallsBackWhenTheFieldAtTheProbeChanges()
        {
            var probe = Owned(new AgentComponent_MagnetProbeAction());
            var probeId = Create(4, "{\"position\":{\"x\":0.3,\"y\":0,\"z\":0}}");
            Assert.True(probe.BindComponent(probeId));
            // Gives the Lua callback the owner's table to compare with its self argument.
            lua["owner"] = probe.Owner.insTable;
            lua.DoString("calls = {}");
            probe.BindMagnetChangeFunction((LuaFunction)lua.DoString("return function() stale = true end")[0]);
            // This binding replaces the first one, so stale must stay nil.
            probe.BindMagnetChangeFunction((LuaFunction)lua.DoString(
                "return function(self, id, field) calls[#calls + 1] = { self == owner, id, field.x } end")[0]);
            var csharpCalls = 0;
            Action<string, Vector3> callback = (id, field) => csharpCalls++;
            probe.RegisterMagnetChangeCallback(callback);
            // A callback that is unregistered is never called, so csharpCalls must stay 0.
            probe.UnregisterMagnetChangeCallback(callback);

            // The bar changes the field at the probe (call 1), the coil adds no field (no call),
            // and destroying the bar brings the field back to zero (call 2).
            var bar = Create(1, "");
            Create(3, "");
            Assert.True(engine.DestroyMagnetComponent(bar));

            // Lua's length operator returns an integer, which NLua hands back as a long.
            Assert.Equal(2L, lua.DoString("return #calls")[0]);
            Assert.Equal(true, lua.DoString("return calls[1][1]")[0]);
            Assert.Equal(probeId, lua.DoString("return calls[1][2]")[0]);
            Assert.Equal(barAt30, (double)lua.DoString("return calls[1][3]")[0], 9);
            Assert.Equal(0.0, lua.DoString("return calls[2][3]")[0]);
            Assert.Equal(0, csharpCalls);
            Assert.Null(lua["stale"]);
        }

        [Fact]
        public void Container_SharesOnlySingletons()
        {
            var container = DependencyInjection.Container;
            // The engine action is registered as a singleton, while probe actions are made anew
            // for each Resolve.
            Assert.Same(container.Resolve<IMagneticEngineAction>(), container.Resolve<IMagneticEngineAction>());
            Assert.NotSame(container.Resolve<IMagnetProbeAction>(), container.Resolve<IMagnetProbeAction>());
        }
    }
}
