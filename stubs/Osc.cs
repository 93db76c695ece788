// A small working OSC 1.0 receiver in place of the missing Osc, UDPPacketIO and OscMessage
// components, written from OSCReceiver's calls: it receives and never sends.
using System;
using System.Buffers.Binary;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using UnityEngine;

public class UDPPacketIO : MonoBehaviour
{
	Socket socket;
	readonly byte[] buffer = new byte[65536];

	// Bound on IPv4 and IPv6, not connected: a pad sends from ports of its own.
	public void init(string remoteIP, int sendPort, int listenPort) {
		socket = new Socket(SocketType.Dgram, ProtocolType.Udp);
		socket.Bind(new IPEndPoint(IPAddress.IPv6Any, listenPort));
	}

	public byte[] ReceivePacket() {
		return buffer[..socket.Receive(buffer)];
	}
}

public class OscMessage
{
	public List<object> Values = new();
}

public class Osc : MonoBehaviour
{
	readonly ConcurrentDictionary<string, Action<OscMessage>> handlers = new();

	// Handlers run on this background thread.
	public void init(UDPPacketIO udp) {
		new Thread(() => {
			while (true) {
				try { Receive(udp.ReceivePacket()); }
				catch (ArgumentException) { } // a malformed datagram is dropped
			}
		}) { IsBackground = true }.Start();
	}

	public void SetAddressHandler(string address, Action<OscMessage> handler) {
		handlers[address] = handler;
	}

	void Receive(byte[] packet) {
		int i = 0;
		Action<OscMessage> handler;
		if (!handlers.TryGetValue(ReadString(packet, ref i), out handler)) return;
		OscMessage message = new OscMessage();
		foreach (char tag in ReadString(packet, ref i).Substring(1)) {
			if (tag == 's') message.Values.Add(ReadString(packet, ref i));
			else {
				int bits = BinaryPrimitives.ReadInt32BigEndian(packet.AsSpan(i));
				i += 4;
				message.Values.Add(tag == 'i' ? (object)bits : BitConverter.Int32BitsToSingle(bits));
			}
		}
		handler(message);
	}

	// A string ends at its first zero byte and is padded to a multiple of 4 bytes.
	static string ReadString(byte[] packet, ref int i) {
		int end = Array.IndexOf(packet, (byte)0, i);
		string text = Encoding.ASCII.GetString(packet, i, end - i);
		i = (end + 4) & ~3;
		return text;
	}
}
