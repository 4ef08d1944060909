/*
 * Defines the protobuf message classes of an updater protocol, plus the reflection holder that
 * describes them. The messages are an error reply, a hardware and software info request with its
 * reply, an update start request with its status reply, and a production-data request with its
 * result. UpdaterReflection builds one file descriptor in its static constructor, and each
 * message's Descriptor getter indexes into it, so those indexes must follow the order of the type
 * list given there. Serialization runs WriteTo, sized by CalculateSize; parsing goes through each
 * static Parser, which fills a new instance via MergeFrom(CodedInputStream). Fields at their
 * default value are never written, and unrecognized fields are kept so they survive a parse and
 * re-serialize.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace EvvoLin {

  /// <summary>Holder for reflection information generated from updater.proto</summary>
  public static class UpdaterReflection {
    #region Descriptor
    /// <summary>File descriptor for updater.proto</summary>
    public static pbr::FileDescriptor Descriptor {
      // Reading this property first runs the static constructor, so callers never see the
      // descriptor before it is built.
      get { return descriptor; }
    }
    /// <summary>
    /// Assigned once by the static constructor and only read afterwards; every message Descriptor
    /// getter reaches it through the property above.
    /// </summary>
    private static pbr::FileDescriptor descriptor;

    /// <summary>
    /// The runtime runs this once, before the first use of any static member, so no caller needs to
    /// order initialization by hand.
    /// </summary>
    static UpdaterReflection() {
      // The embedded bytes are a serialized file descriptor; they must stay consistent with the
      // CLR type list below, or reflection would map fields to the wrong properties.
      byte[] descriptorData = global::System.Convert.FromBase64String(
          string.Concat(
            "Cg11cGRhdGVyLnByb3RvEgdVcGRhdGVyIiwKCFJQQ0Vycm9yEg8KB3JlcXR5",
            "cGUYASABKAkSDwoHbWVzc2FnZRgCIAEoCSINCgtHZXRJbmZvSHdTdyLGAgoM",
            "UmVzcEluZm9Id1N3EhAKCHNlcmlhbG5vGAEgASgNEhAKCGhvc3RuYW1lGAIg",
            "ASgJEhUKDWFwcF92ZXJfbWFqb3IYAyABKA0SFQoNYXBwX3Zlcl9taW5vchgE",
            "IAEoDRIYChBhcHBfdmVyX3JldmlzaW9uGAUgASgNEhUKDW9zX2J1aWxkX2Rh",
            "dGUYBiABKA0SGQoRdXBkYXRlcl92ZXJfbWFqb3IYByABKA0SGQoRdXBkYXRl",
            "cl92ZXJfbWlub3IYCCABKA0SHAoUdXBkYXRlcl92ZXJfcmV2aXNpb24YCSAB",
            "KA0SFAoMcHJvZHVjdF90eXBlGAogASgJEhYKDmZwZ2FfdmVyX21ham9yGAsg",
            "ASgNEhYKDmZwZ2FfdmVyX21pbm9yGAwgASgNEhkKEWZwZ2FfdmVyX3Jldmlz",
            "aW9uGA0gASgNIg0KC1N0YXJ0VXBkYXRlIk8KD1Jlc3BTdGFydFVwZGF0ZRIl",
            "CgZzdGF0dXMYASABKA4yFS5VcGRhdGVyLlVwZGF0ZVN0YXR1cxIVCg1lcnJv",
            "cl9tZXNzYWdlGAIgASgJIiMKEVNldFByb2R1Y3Rpb25EYXRhEg4KBnBhcmFt",
            "cxgBIAMoCSI5ChJSZXNwUHJvZHVjdGlvbkRhdGESEwoLcmVzdWx0X2NvZGUY",
            "ASABKAUSDgoGb3V0cHV0GAIgASgJKkUKDFVwZGF0ZVN0YXR1cxIXChNVUERB",
            "VEVfU1RBVFVTX0VSUk9SEAASHAoYVVBEQVRFX1NUQVRVU19TVUNDRVNTRlVM",
            "EAFiBnByb3RvMw=="));
      // No dependency descriptors are passed, so this schema resolves on its own. The outer array
      // lists the single enum, UpdateStatus. The nested array pairs each message type with its
      // parser and CLR property names, in the order the descriptor holds them: RPCError is
      // MessageTypes[0] and RespProductionData is MessageTypes[6]. Messages without fields pass
      // null for the name list.
      descriptor = pbr::FileDescriptor.FromGeneratedCode(descriptorData,
          new pbr::FileDescriptor[] { },
          new pbr::GeneratedClrTypeInfo(new[] {typeof(global::EvvoLin.UpdateStatus), }, new pbr::GeneratedClrTypeInfo[] {
            new pbr::GeneratedClrTypeInfo(typeof(global::EvvoLin.RPCError), global::EvvoLin.RPCError.Parser, new[]{ "Reqtype", "Message" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::EvvoLin.GetInfoHwSw), global::EvvoLin.GetInfoHwSw.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::EvvoLin.RespInfoHwSw), global::EvvoLin.RespInfoHwSw.Parser, new[]{ "Serialno", "Hostname", "AppVerMajor", "AppVerMinor", "AppVerRevision", "OsBuildDate", "UpdaterVerMajor", "UpdaterVerMinor", "UpdaterVerRevision", "ProductType", "FpgaVerMajor", "FpgaVerMinor", "FpgaVerRevision" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::EvvoLin.StartUpdate), global::EvvoLin.StartUpdate.Parser, null, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::EvvoLin.RespStartUpdate), global::EvvoLin.RespStartUpdate.Parser, new[]{ "Status", "ErrorMessage" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::EvvoLin.SetProductionData), global::EvvoLin.SetProductionData.Parser, new[]{ "Params" }, null, null, null, null),
            new pbr::GeneratedClrTypeInfo(typeof(global::EvvoLin.RespProductionData), global::EvvoLin.RespProductionData.Parser, new[]{ "ResultCode", "Output" }, null, null, null, null)
          }));
    }
    #endregion
  }
  #region Messages
  /// <summary>
  /// Error reply with two strings: Reqtype as field 1 and Message as field 2. Both default to empty
  /// and refuse null.
  /// </summary>
  public sealed class RPCError : pb::IMessage<RPCError> {
    /// <summary>
    /// The factory gives the parser a fresh empty instance for each parse, which the parser then
    /// fills through MergeFrom(CodedInputStream).
    /// </summary>
    private static readonly pb::MessageParser<RPCError> _parser = new pb::MessageParser<RPCError>(() => new RPCError());
    /// <summary>
    /// Holds wire fields whose tags this class does not handle. It stays null until one is read or
    /// merged, so every method checks for null before using it.
    /// </summary>
    private pb::UnknownFieldSet _unknownFields;
    /// <summary>
    /// Wire tags below are these numbers shifted left by three, with the wire type in the low bits:
    /// 1 &lt;&lt; 3 | 2 = 10 for Reqtype and 2 &lt;&lt; 3 | 2 = 18 for Message.
    /// </summary>
    public const int ReqtypeFieldNumber = 1;
    public const int MessageFieldNumber = 2;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<RPCError> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 0 matches RPCError's position in UpdaterReflection's type list.
      get { return global::EvvoLin.UpdaterReflection.Descriptor.MessageTypes[0]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    /// <summary>
    /// Starting as empty strings means the getters never return null, so the Length checks below
    /// need no null guard.
    /// </summary>
    private string reqtype_ = "";
    private string message_ = "";

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public RPCError() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public RPCError(RPCError other) : this() {
      reqtype_ = other.reqtype_;
      message_ = other.message_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public RPCError Clone() {
      // Delegates to the copy constructor, so a clone has the same field values and its own
      // unknown-field set.
      return new RPCError(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Reqtype {
      get { return reqtype_; }
      set {
        // A null value throws instead of being stored, which keeps the rule that this field is
        // never null.
        reqtype_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Message {
      get { return message_; }
      set {
        message_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      // The as-cast yields null for any other type, and the typed overload then returns false.
      return Equals(other as RPCError);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(RPCError other) {
      // Null never equals an instance. The reference check that follows skips the field comparison
      // when an object is compared with itself.
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (Reqtype != other.Reqtype) return false;
      if (Message != other.Message) return false;
      // object.Equals returns true when both sets are null, so two instances without unknown
      // fields compare equal on their known fields alone.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Starts at 1 and XORs in each non-default field. Skipping empty strings keeps the hash
      // consistent with Equals, because an empty string and an unset one hold the same value.
      int hash = 1;
      if (Reqtype.Length != 0) hash ^= Reqtype.GetHashCode();
      if (Message.Length != 0) hash ^= Message.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      // Returns a JSON rendering for logs and debugging, not the binary wire form.
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // An empty string is the default and is not written, so an empty Reqtype and an absent one
      // produce the same bytes. Tag 10 is field 1, length-delimited.
      if (Reqtype.Length != 0) {
        output.WriteRawTag(10);
        output.WriteString(Reqtype);
      }
      if (Message.Length != 0) {
        // Tag 18 is field 2 << 3 | 2, length-delimited.
        output.WriteRawTag(18);
        output.WriteString(Message);
      }
      if (_unknownFields != null) {
        // Unknown fields are written after all known ones, so data this class does not handle
        // passes through a parse and re-serialize unchanged.
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      // Must mirror WriteTo, with the same fields under the same conditions, or a buffer sized
      // from this result will not match what gets written. Each tag fits in one byte, hence the 1
      // +. ComputeStringSize counts the length prefix plus the UTF-8 bytes.
      int size = 0;
      if (Reqtype.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Reqtype);
      }
      if (Message.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Message);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(RPCError other) {
      // Merging null does nothing instead of throwing.
      if (other == null) {
        return;
      }
      // Only non-empty values overwrite. Merging in a message whose Reqtype is empty leaves this
      // instance's Reqtype as it was.
      if (other.Reqtype.Length != 0) {
        Reqtype = other.Reqtype;
      }
      if (other.Message.Length != 0) {
        Message = other.Message;
      }
      // Combines both unknown sets. The result stays null when both sides are null.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input being read, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            // Any tag not matched below goes into the unknown set instead of being dropped. That
            // includes a known field number sent with another wire type.
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            // If the field occurs more than once, each read overwrites the last, so the final
            // occurrence wins.
            Reqtype = input.ReadString();
            break;
          }
          case 18: {
            Message = input.ReadString();
            break;
          }
        }
      }
    }

  }

  /// <summary>
  /// Request with no declared fields. Its wire form holds only whatever unknown fields it carries,
  /// and is empty otherwise.
  /// </summary>
  public sealed class GetInfoHwSw : pb::IMessage<GetInfoHwSw> {
    private static readonly pb::MessageParser<GetInfoHwSw> _parser = new pb::MessageParser<GetInfoHwSw>(() => new GetInfoHwSw());
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<GetInfoHwSw> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      get { return global::EvvoLin.UpdaterReflection.Descriptor.MessageTypes[1]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GetInfoHwSw() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GetInfoHwSw(GetInfoHwSw other) : this() {
      // The only state is the unknown-field set, which is cloned so the copy does not share it.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public GetInfoHwSw Clone() {
      return new GetInfoHwSw(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as GetInfoHwSw);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(GetInfoHwSw other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // With no declared fields, equality rests only on the unknown-field sets.
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      // Without unknown fields the hash is the constant 1.
      int hash = 1;
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (_unknownFields != null) {
        // Writes nothing when there are no unknown fields, so an empty request serializes to zero
        // bytes.
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(GetInfoHwSw other) {
      if (other == null) {
        return;
      }
      // Merging only combines the unknown-field sets, since there is nothing else to copy.
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // Every tag falls to the default branch, because this class matches none.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
        }
      }
    }

  }

  /// <summary>
  /// Reply describing a device. It holds a serial number, a host name, three-part app, updater and
  /// FPGA versions, an OS build date value and a product type. Numbers are uint32 varints and both
  /// texts are strings, numbered 1 through 13.
  /// </summary>
  public sealed class RespInfoHwSw : pb::IMessage<RespInfoHwSw> {
    private static readonly pb::MessageParser<RespInfoHwSw> _parser = new pb::MessageParser<RespInfoHwSw>(() => new RespInfoHwSw());
    private pb::UnknownFieldSet _unknownFields;
    public const int SerialnoFieldNumber = 1;
    private uint serialno_;

    /// <summary>
    /// Hostname and ProductType have no backing field here; theirs are declared below the
    /// descriptor getters with empty defaults.
    /// </summary>
    public const int HostnameFieldNumber = 2;

    public const int AppVerMajorFieldNumber = 3;
    private uint appVerMajor_;

    public const int AppVerMinorFieldNumber = 4;
    private uint appVerMinor_;

    public const int AppVerRevisionFieldNumber = 5;
    private uint appVerRevision_;

    public const int OsBuildDateFieldNumber = 6;
    private uint osBuildDate_;

    public const int UpdaterVerMajorFieldNumber = 7;
    private uint updaterVerMajor_;

    public const int UpdaterVerMinorFieldNumber = 8;
    private uint updaterVerMinor_;

    public const int UpdaterVerRevisionFieldNumber = 9;
    private uint updaterVerRevision_;

    public const int ProductTypeFieldNumber = 10;

    public const int FpgaVerMajorFieldNumber = 11;
    private uint fpgaVerMajor_;

    public const int FpgaVerMinorFieldNumber = 12;
    private uint fpgaVerMinor_;

    public const int FpgaVerRevisionFieldNumber = 13;
    private uint fpgaVerRevision_;

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<RespInfoHwSw> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 2 matches this class's place in UpdaterReflection's type list.
      get { return global::EvvoLin.UpdaterReflection.Descriptor.MessageTypes[2]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    /// <summary>
    /// Both start empty, so the Length checks in the methods below never meet null.
    /// </summary>
    private string hostname_ = "";
    private string productType_ = "";

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public RespInfoHwSw() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public RespInfoHwSw(RespInfoHwSw other) : this() {
      // Copies all thirteen fields one by one. Adding a field to the class means adding it here
      // too, or clones will drop it.
      serialno_ = other.serialno_;
      hostname_ = other.hostname_;
      appVerMajor_ = other.appVerMajor_;
      appVerMinor_ = other.appVerMinor_;
      appVerRevision_ = other.appVerRevision_;
      osBuildDate_ = other.osBuildDate_;
      updaterVerMajor_ = other.updaterVerMajor_;
      updaterVerMinor_ = other.updaterVerMinor_;
      updaterVerRevision_ = other.updaterVerRevision_;
      productType_ = other.productType_;
      fpgaVerMajor_ = other.fpgaVerMajor_;
      fpgaVerMinor_ = other.fpgaVerMinor_;
      fpgaVerRevision_ = other.fpgaVerRevision_;
      // The unknown set is cloned, so changing the copy's unknown fields leaves the source
      // untouched.
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public RespInfoHwSw Clone() {
      return new RespInfoHwSw(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint Serialno {
      get { return serialno_; }
      set {
        // Any uint is accepted. Only 0 counts as unset, when writing, hashing and merging.
        serialno_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Hostname {
      get { return hostname_; }
      set {
        // Null throws, so Hostname is never null.
        hostname_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint AppVerMajor {
      get { return appVerMajor_; }
      set {
        appVerMajor_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint AppVerMinor {
      get { return appVerMinor_; }
      set {
        appVerMinor_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint AppVerRevision {
      get { return appVerRevision_; }
      set {
        appVerRevision_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint OsBuildDate {
      get { return osBuildDate_; }
      set {
        osBuildDate_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint UpdaterVerMajor {
      get { return updaterVerMajor_; }
      set {
        updaterVerMajor_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint UpdaterVerMinor {
      get { return updaterVerMinor_; }
      set {
        updaterVerMinor_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint UpdaterVerRevision {
      get { return updaterVerRevision_; }
      set {
        updaterVerRevision_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string ProductType {
      get { return productType_; }
      set {
        // Null throws, so ProductType is never null.
        productType_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint FpgaVerMajor {
      get { return fpgaVerMajor_; }
      set {
        fpgaVerMajor_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint FpgaVerMinor {
      get { return fpgaVerMinor_; }
      set {
        fpgaVerMinor_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public uint FpgaVerRevision {
      get { return fpgaVerRevision_; }
      set {
        fpgaVerRevision_ = value;
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as RespInfoHwSw);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(RespInfoHwSw other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Compares every declared field in field-number order and stops at the first difference,
      // then the unknown sets.
      if (Serialno != other.Serialno) return false;
      if (Hostname != other.Hostname) return false;
      if (AppVerMajor != other.AppVerMajor) return false;
      if (AppVerMinor != other.AppVerMinor) return false;
      if (AppVerRevision != other.AppVerRevision) return false;
      if (OsBuildDate != other.OsBuildDate) return false;
      if (UpdaterVerMajor != other.UpdaterVerMajor) return false;
      if (UpdaterVerMinor != other.UpdaterVerMinor) return false;
      if (UpdaterVerRevision != other.UpdaterVerRevision) return false;
      if (ProductType != other.ProductType) return false;
      if (FpgaVerMajor != other.FpgaVerMajor) return false;
      if (FpgaVerMinor != other.FpgaVerMinor) return false;
      if (FpgaVerRevision != other.FpgaVerRevision) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // A field equal to 0 or empty leaves the hash alone, matching Equals, which treats unset and
      // default as the same value.
      if (Serialno != 0) hash ^= Serialno.GetHashCode();
      if (Hostname.Length != 0) hash ^= Hostname.GetHashCode();
      if (AppVerMajor != 0) hash ^= AppVerMajor.GetHashCode();
      if (AppVerMinor != 0) hash ^= AppVerMinor.GetHashCode();
      if (AppVerRevision != 0) hash ^= AppVerRevision.GetHashCode();
      if (OsBuildDate != 0) hash ^= OsBuildDate.GetHashCode();
      if (UpdaterVerMajor != 0) hash ^= UpdaterVerMajor.GetHashCode();
      if (UpdaterVerMinor != 0) hash ^= UpdaterVerMinor.GetHashCode();
      if (UpdaterVerRevision != 0) hash ^= UpdaterVerRevision.GetHashCode();
      if (ProductType.Length != 0) hash ^= ProductType.GetHashCode();
      if (FpgaVerMajor != 0) hash ^= FpgaVerMajor.GetHashCode();
      if (FpgaVerMinor != 0) hash ^= FpgaVerMinor.GetHashCode();
      if (FpgaVerRevision != 0) hash ^= FpgaVerRevision.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // Fields go out in ascending field-number order. Tag 8 is field 1 << 3 | 0, a varint. A
      // Serialno of 0 is not written, so a reader cannot tell zero from absent.
      if (Serialno != 0) {
        output.WriteRawTag(8);
        output.WriteUInt32(Serialno);
      }
      if (Hostname.Length != 0) {
        // Tag 18 is field 2, length-delimited; an empty host name is skipped.
        output.WriteRawTag(18);
        output.WriteString(Hostname);
      }
      if (AppVerMajor != 0) {
        output.WriteRawTag(24);
        output.WriteUInt32(AppVerMajor);
      }
      if (AppVerMinor != 0) {
        output.WriteRawTag(32);
        output.WriteUInt32(AppVerMinor);
      }
      if (AppVerRevision != 0) {
        output.WriteRawTag(40);
        output.WriteUInt32(AppVerRevision);
      }
      if (OsBuildDate != 0) {
        output.WriteRawTag(48);
        output.WriteUInt32(OsBuildDate);
      }
      if (UpdaterVerMajor != 0) {
        output.WriteRawTag(56);
        output.WriteUInt32(UpdaterVerMajor);
      }
      if (UpdaterVerMinor != 0) {
        output.WriteRawTag(64);
        output.WriteUInt32(UpdaterVerMinor);
      }
      if (UpdaterVerRevision != 0) {
        output.WriteRawTag(72);
        output.WriteUInt32(UpdaterVerRevision);
      }
      if (ProductType.Length != 0) {
        // Tag 82 is 10 << 3 | 2, a length-delimited string.
        output.WriteRawTag(82);
        output.WriteString(ProductType);
      }
      if (FpgaVerMajor != 0) {
        output.WriteRawTag(88);
        output.WriteUInt32(FpgaVerMajor);
      }
      if (FpgaVerMinor != 0) {
        output.WriteRawTag(96);
        output.WriteUInt32(FpgaVerMinor);
      }
      if (FpgaVerRevision != 0) {
        // Tag 104 is 13 << 3 | 0. It is still below 128, so it takes one byte, matching the 1 + in
        // CalculateSize.
        output.WriteRawTag(104);
        output.WriteUInt32(FpgaVerRevision);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (Serialno != 0) {
        // ComputeUInt32Size gives the varint length. A Serialno of 300 takes two bytes, so it adds
        // 1 + 2 = 3; a value below 128 adds 2.
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Serialno);
      }
      if (Hostname.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Hostname);
      }
      if (AppVerMajor != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(AppVerMajor);
      }
      if (AppVerMinor != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(AppVerMinor);
      }
      if (AppVerRevision != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(AppVerRevision);
      }
      if (OsBuildDate != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(OsBuildDate);
      }
      if (UpdaterVerMajor != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(UpdaterVerMajor);
      }
      if (UpdaterVerMinor != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(UpdaterVerMinor);
      }
      if (UpdaterVerRevision != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(UpdaterVerRevision);
      }
      if (ProductType.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ProductType);
      }
      if (FpgaVerMajor != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(FpgaVerMajor);
      }
      if (FpgaVerMinor != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(FpgaVerMinor);
      }
      if (FpgaVerRevision != 0) {
        size += 1 + pb::CodedOutputStream.ComputeUInt32Size(FpgaVerRevision);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(RespInfoHwSw other) {
      if (other == null) {
        return;
      }
      // A zero in other never clears a value here. Merging a message with AppVerMajor 0 into one
      // with AppVerMajor 2 leaves 2.
      if (other.Serialno != 0) {
        Serialno = other.Serialno;
      }
      if (other.Hostname.Length != 0) {
        Hostname = other.Hostname;
      }
      if (other.AppVerMajor != 0) {
        AppVerMajor = other.AppVerMajor;
      }
      if (other.AppVerMinor != 0) {
        AppVerMinor = other.AppVerMinor;
      }
      if (other.AppVerRevision != 0) {
        AppVerRevision = other.AppVerRevision;
      }
      if (other.OsBuildDate != 0) {
        OsBuildDate = other.OsBuildDate;
      }
      if (other.UpdaterVerMajor != 0) {
        UpdaterVerMajor = other.UpdaterVerMajor;
      }
      if (other.UpdaterVerMinor != 0) {
        UpdaterVerMinor = other.UpdaterVerMinor;
      }
      if (other.UpdaterVerRevision != 0) {
        UpdaterVerRevision = other.UpdaterVerRevision;
      }
      if (other.ProductType.Length != 0) {
        ProductType = other.ProductType;
      }
      if (other.FpgaVerMajor != 0) {
        FpgaVerMajor = other.FpgaVerMajor;
      }
      if (other.FpgaVerMinor != 0) {
        FpgaVerMinor = other.FpgaVerMinor;
      }
      if (other.FpgaVerRevision != 0) {
        FpgaVerRevision = other.FpgaVerRevision;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      // Reads until ReadTag returns 0. Each case's constant must equal the tag WriteTo emits for
      // that field, or the value lands in the unknown set.
      while ((tag = input.ReadTag()) != 0) {
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 8: {
            // A wire value of 0 is still assigned here. Only MergeFrom(RespInfoHwSw) skips zeros.
            Serialno = input.ReadUInt32();
            break;
          }
          case 18: {
            Hostname = input.ReadString();
            break;
          }
          case 24: {
            AppVerMajor = input.ReadUInt32();
            break;
          }
          case 32: {
            AppVerMinor = input.ReadUInt32();
            break;
          }
          case 40: {
            AppVerRevision = input.ReadUInt32();
            break;
          }
          case 48: {
            OsBuildDate = input.ReadUInt32();
            break;
          }
          case 56: {
            UpdaterVerMajor = input.ReadUInt32();
            break;
          }
          case 64: {
            UpdaterVerMinor = input.ReadUInt32();
            break;
          }
          case 72: {
            UpdaterVerRevision = input.ReadUInt32();
            break;
          }
          case 82: {
            // Tag 82 carries ProductType; a repeated occurrence overwrites the earlier one.
            ProductType = input.ReadString();
            break;
          }
          case 88: {
            FpgaVerMajor = input.ReadUInt32();
            break;
          }
          case 96: {
            FpgaVerMinor = input.ReadUInt32();
            break;
          }
          case 104: {
            // Field 13, the last declared field; any higher field number goes to the unknown set.
            FpgaVerRevision = input.ReadUInt32();
            break;
          }
        }
      }
    }

  }

  /// <summary>
  /// Request with no declared fields, like GetInfoHwSw. Its parser also stops at an end-group tag.
  /// </summary>
  public sealed class StartUpdate : pb::IMessage<StartUpdate> {
    private static readonly pb::MessageParser<StartUpdate> _parser = new pb::MessageParser<StartUpdate>(() => new StartUpdate());
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<StartUpdate> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      get { return global::EvvoLin.UpdaterReflection.Descriptor.MessageTypes[3]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public StartUpdate() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public StartUpdate(StartUpdate other) : this() {
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public StartUpdate Clone() {
      return new StartUpdate(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as StartUpdate);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(StartUpdate other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(StartUpdate other) {
      if (other == null) {
        return;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      // The low three bits of a tag are the wire type, and 4 marks end-group. Tag 12 is field 1
      // with type 4, and returning on it leaves the rest of the input to the caller.
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
        }
      }
    }

  }

  /// <summary>
  /// Reply to an update start, holding an UpdateStatus as field 1 and an error text as field 2.
  /// </summary>
  public sealed class RespStartUpdate : pb::IMessage<RespStartUpdate> {
    private static readonly pb::MessageParser<RespStartUpdate> _parser = new pb::MessageParser<RespStartUpdate>(() => new RespStartUpdate());
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<RespStartUpdate> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 4 matches this class's position in UpdaterReflection's type list.
      get { return global::EvvoLin.UpdaterReflection.Descriptor.MessageTypes[4]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public RespStartUpdate() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public RespStartUpdate(RespStartUpdate other) : this() {
      // The enum value and the immutable string are copied directly; the unknown set is cloned.
      status_ = other.status_;
      errorMessage_ = other.errorMessage_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public RespStartUpdate Clone() {
      return new RespStartUpdate(this);
    }

    /// <summary>Field number for the "status" field.</summary>
    public const int StatusFieldNumber = 1;
    /// <summary>
    /// Defaults to UpdateStatus.Error, which this class treats as unset. A Status of Error is never
    /// written, never hashed and never overrides in a merge.
    /// </summary>
    private global::EvvoLin.UpdateStatus status_ = global::EvvoLin.UpdateStatus.Error;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public global::EvvoLin.UpdateStatus Status {
      get { return status_; }
      set {
        status_ = value;
      }
    }

    /// <summary>Field number for the "error_message" field.</summary>
    public const int ErrorMessageFieldNumber = 2;
    private string errorMessage_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string ErrorMessage {
      get { return errorMessage_; }
      set {
        // Null throws, so the error text is at least empty.
        errorMessage_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as RespStartUpdate);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(RespStartUpdate other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Status and ErrorMessage are compared first, then the unknown sets.
      if (Status != other.Status) return false;
      if (ErrorMessage != other.ErrorMessage) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // Error adds nothing to the hash, consistent with its role as the default.
      if (Status != global::EvvoLin.UpdateStatus.Error) hash ^= Status.GetHashCode();
      if (ErrorMessage.Length != 0) hash ^= ErrorMessage.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (Status != global::EvvoLin.UpdateStatus.Error) {
        output.WriteRawTag(8);
        // The enum goes out as its integer under tag 8, field 1 as a varint.
        output.WriteEnum((int) Status);
      }
      if (ErrorMessage.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(ErrorMessage);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (Status != global::EvvoLin.UpdateStatus.Error) {
        // ComputeEnumSize sizes the integer value, matching the WriteEnum call above.
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) Status);
      }
      if (ErrorMessage.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(ErrorMessage);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(RespStartUpdate other) {
      if (other == null) {
        return;
      }
      // Status Error in other is skipped like any default, so it cannot overwrite a different
      // status already set here.
      if (other.Status != global::EvvoLin.UpdateStatus.Error) {
        Status = other.Status;
      }
      if (other.ErrorMessage.Length != 0) {
        ErrorMessage = other.ErrorMessage;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 8: {
            // The integer read is cast straight to UpdateStatus. A number with no named member is
            // kept as that raw value, not rejected.
            Status = (global::EvvoLin.UpdateStatus) input.ReadEnum();
            break;
          }
          case 18: {
            // Tag 18 carries the error text; the last occurrence wins.
            ErrorMessage = input.ReadString();
            break;
          }
        }
      }
    }

  }

  /// <summary>
  /// Request carrying an ordered list of strings in field 1. Duplicates and empty strings are kept
  /// as entries.
  /// </summary>
  public sealed class SetProductionData : pb::IMessage<SetProductionData> {
    private static readonly pb::MessageParser<SetProductionData> _parser = new pb::MessageParser<SetProductionData>(() => new SetProductionData());
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<SetProductionData> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 5 matches this class's place in UpdaterReflection's type list.
      get { return global::EvvoLin.UpdaterReflection.Descriptor.MessageTypes[5]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public SetProductionData() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public SetProductionData(SetProductionData other) : this() {
      // The list is cloned, so the copy and the source can gain or lose entries independently.
      params_ = other.params_.Clone();
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public SetProductionData Clone() {
      return new SetProductionData(this);
    }

    /// <summary>Field number for the "params" field.</summary>
    public const int ParamsFieldNumber = 1;
    /// <summary>
    /// Codec bound to tag 10, field 1 length-delimited. WriteTo, CalculateSize and AddEntriesFrom
    /// all share it, so each element is one tag-10 record.
    /// </summary>
    private static readonly pb::FieldCodec<string> _repeated_params_codec
        = pb::FieldCodec.ForString(10);
    /// <summary>
    /// Readonly and exposed without a setter: callers change the contents through the list's own
    /// methods, never by replacing it, so it is never null.
    /// </summary>
    private readonly pbc::RepeatedField<string> params_ = new pbc::RepeatedField<string>();
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public pbc::RepeatedField<string> Params {
      get { return params_; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as SetProductionData);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(SetProductionData other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // RepeatedField.Equals compares element by element in order, so ["a", "b"] and ["b", "a"]
      // differ.
      if(!params_.Equals(other.params_)) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // Hashed even when empty, since an empty list has a fixed hash of its own.
      hash ^= params_.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      // An empty list writes nothing, while ["x", "y"] writes two tag-10 records, one per string.
      params_.WriteTo(output, _repeated_params_codec);
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      // Adds, for every element, one tag byte plus the length prefix and UTF-8 bytes.
      size += params_.CalculateSize(_repeated_params_codec);
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(SetProductionData other) {
      if (other == null) {
        return;
      }
      // Appends other's entries after the existing ones instead of replacing them: merging ["c"]
      // into ["a", "b"] gives ["a", "b", "c"].
      params_.Add(other.params_);
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 10: {
            // Runs once per tag-10 record and appends each string in wire order. Repeated tags
            // therefore build the list rather than overwrite it.
            params_.AddEntriesFrom(input, _repeated_params_codec);
            break;
          }
        }
      }
    }

  }

  /// <summary>
  /// Result of a production-data request, with a signed result code as field 1 and text output as
  /// field 2.
  /// </summary>
  public sealed class RespProductionData : pb::IMessage<RespProductionData> {
    private static readonly pb::MessageParser<RespProductionData> _parser = new pb::MessageParser<RespProductionData>(() => new RespProductionData());
    private pb::UnknownFieldSet _unknownFields;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pb::MessageParser<RespProductionData> Parser { get { return _parser; } }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public static pbr::MessageDescriptor Descriptor {
      // Index 6, the last entry, matches UpdaterReflection's type list.
      get { return global::EvvoLin.UpdaterReflection.Descriptor.MessageTypes[6]; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    pbr::MessageDescriptor pb::IMessage.Descriptor {
      get { return Descriptor; }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public RespProductionData() {
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public RespProductionData(RespProductionData other) : this() {
      resultCode_ = other.resultCode_;
      output_ = other.output_;
      _unknownFields = pb::UnknownFieldSet.Clone(other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public RespProductionData Clone() {
      return new RespProductionData(this);
    }

    /// <summary>Field number for the "result_code" field.</summary>
    public const int ResultCodeFieldNumber = 1;
    /// <summary>
    /// Starts at 0, the default; 0 is not written and not merged over another value.
    /// </summary>
    private int resultCode_;
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int ResultCode {
      get { return resultCode_; }
      set {
        resultCode_ = value;
      }
    }

    /// <summary>Field number for the "output" field.</summary>
    public const int OutputFieldNumber = 2;
    private string output_ = "";
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public string Output {
      get { return output_; }
      set {
        // Null throws, so Output is never null.
        output_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override bool Equals(object other) {
      return Equals(other as RespProductionData);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public bool Equals(RespProductionData other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (ResultCode != other.ResultCode) return false;
      if (Output != other.Output) return false;
      return Equals(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override int GetHashCode() {
      int hash = 1;
      // A zero result code leaves the hash untouched, in line with Equals.
      if (ResultCode != 0) hash ^= ResultCode.GetHashCode();
      if (Output.Length != 0) hash ^= Output.GetHashCode();
      if (_unknownFields != null) {
        hash ^= _unknownFields.GetHashCode();
      }
      return hash;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public override string ToString() {
      return pb::JsonFormatter.ToDiagnosticString(this);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void WriteTo(pb::CodedOutputStream output) {
      if (ResultCode != 0) {
        output.WriteRawTag(8);
        // WriteInt32 uses a plain varint, so a negative ResultCode takes ten bytes on the wire.
        // ComputeInt32Size below counts the same length.
        output.WriteInt32(ResultCode);
      }
      if (Output.Length != 0) {
        output.WriteRawTag(18);
        output.WriteString(Output);
      }
      if (_unknownFields != null) {
        _unknownFields.WriteTo(output);
      }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public int CalculateSize() {
      int size = 0;
      if (ResultCode != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(ResultCode);
      }
      if (Output.Length != 0) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(Output);
      }
      if (_unknownFields != null) {
        size += _unknownFields.CalculateSize();
      }
      return size;
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(RespProductionData other) {
      if (other == null) {
        return;
      }
      // A zero result code in other never overwrites a non-zero one here, and an empty Output
      // never clears existing text.
      if (other.ResultCode != 0) {
        ResultCode = other.ResultCode;
      }
      if (other.Output.Length != 0) {
        Output = other.Output;
      }
      _unknownFields = pb::UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
    public void MergeFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      if ((tag & 7) == 4) {
        // Abort on any end group tag.
        return;
      }
      switch(tag) {
          default:
            _unknownFields = pb::UnknownFieldSet.MergeFieldFrom(_unknownFields, input);
            break;
          case 8: {
            // Reads the varint as signed, so a negative code written by WriteInt32 comes back with
            // the same value.
            ResultCode = input.ReadInt32();
            break;
          }
          case 18: {
            Output = input.ReadString();
            break;
          }
        }
      }
    }

  }

  #endregion
}

#endregion Designer generated code
