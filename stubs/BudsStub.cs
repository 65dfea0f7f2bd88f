// Stand-in for the Bluetooth link and the earbuds, which this machine lacks. It plays paired
// earbuds of the model named by BUDS_STUB_MODEL (unset or empty: none paired), connected unless
// BUDS_STUB_CONNECTED is 0. It keeps the options it is sent and prints a line for each change.
using System;
using System.Collections.Generic;
using GalaxyBudsClient.Model.Constants;
using GalaxyBudsClient.Platform;

namespace GalaxyBudsClient.Stubs {
    public class BudsStub(Models model, bool connected) : IBudsLink {
        public Models? Model => model;
        public bool IsConnected => connected;
        public Dictionary<Features, bool> Options { get; } = new();

        public static BudsStub? FromEnvironment() {
            var name = Environment.GetEnvironmentVariable("BUDS_STUB_MODEL");
            if (string.IsNullOrEmpty(name))
                return null;
            return new BudsStub(Enum.Parse<Models>(name, true), Environment.GetEnvironmentVariable("BUDS_STUB_CONNECTED") != "0");
        }

        public void Send(Features option, bool enabled) {
            Options[option] = enabled;
            Console.WriteLine($"earbuds: {option} {(enabled ? "on" : "off")}");
        }
    }
}
