using pb = global::Google.Protobuf;

namespace Updater {
    [System.Diagnostics.DebuggerDisplay("{ToString(),nq}")]
    public sealed class RespInfoHwSw: Google.Protobuf.IMessage<RespInfoHwSw>, Google.Protobuf.IMessage, System.IEquatable<RespInfoHwSw>, Google.Protobuf.IDeepCloneable<RespInfoHwSw>, Google.Protobuf.IBufferMessage {
        private Google.Protobuf.UnknownFieldSet _unknownFields;
        private static readonly Google.Protobuf.MessageParser<RespInfoHwSw> _parser = new Google.Protobuf.MessageParser<RespInfoHwSw>((() => new RespInfoHwSw()));
        [System.Diagnostics.DebuggerNonUserCode()]
        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static Google.Protobuf.MessageParser<RespInfoHwSw> Parser { get { return _parser; } }
        [System.Diagnostics.DebuggerNonUserCode()]
        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public static Google.Protobuf.Reflection.MessageDescriptor Descriptor {
            get { return ProtoUpdaterReflection.Descriptor.MessageTypes[3]; }
        }
        [System.Diagnostics.DebuggerNonUserCode()]
        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        Google.Protobuf.Reflection.MessageDescriptor pb::IMessage.Descriptor {
            get { return Descriptor; }
        }
        [System.Diagnostics.DebuggerNonUserCode()]
        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public RespInfoHwSw() {
        }
        [System.Diagnostics.DebuggerNonUserCode()]
        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public RespInfoHwSw(RespInfoHwSw other) : this() {
            serialno_ = other.serialno_;
            hostname_ = other.hostname_;
            csd_ = other.csd_;
            appVerMajor_ = other.appVerMajor_;
            appVerMinor_ = other.appVerMinor_;
            appVerRevision_ = other.appVerRevision_;
            updaterVerMajor_ = other.updaterVerMajor_;
            updaterVerMinor_ = other.updaterVerMinor_;
            updaterVerRevision_ = other.updaterVerRevision_;
            tuVerMajor_ = other.tuVerMajor_;
            tuVerMinor_ = other.tuVerMinor_;
            tuVerRevision_ = other.tuVerRevision_;
            osBuildDate_ = other.osBuildDate_;
            recoveryOsBuildDate_ = other.recoveryOsBuildDate_;
            dacCalibration_ = other.dacCalibration_;
            battCalibration_ = other.battCalibration_;
            _unknownFields = Google.Protobuf.UnknownFieldSet.Clone(other._unknownFields);
        }
        [System.Diagnostics.DebuggerNonUserCode()]
        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public RespInfoHwSw Clone() {
            return new RespInfoHwSw(this);
        }

        /// <summary>Field number for the "serialno" field.</summary>
        public const int SerialnoFieldNumber = 1;
        private uint serialno_;
        [System.Diagnostics.DebuggerNonUserCode()]
        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public uint Serialno {
            get { return serialno_; }
            set {
                serialno_ = value;
            }
        }

        /// <summary>Field number for the "hostname" field.</summary>
        public const int HostnameFieldNumber = 2;
        private string hostname_ = "";
        [System.Diagnostics.DebuggerNonUserCode()]
        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public string Hostname {
            get { return hostname_; }
            set {
                hostname_ = pb::ProtoPreconditions.CheckNotNull(value, "value");
            }
        }

        /// <summary>Field number for the "csd" field.</summary>
        public const int CsdFieldNumber = 3;
        private uint csd_;
        [System.Diagnostics.DebuggerNonUserCode()]
        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public uint Csd {
            get { return csd_; }
            set {
                csd_ = value;
            }
        }

        /// <summary>Field number for the "app_ver_major" field.</summary>
        public const int AppVerMajorFieldNumber = 4;
        private uint appVerMajor_;
        [System.Diagnostics.DebuggerNonUserCode()]
        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public uint AppVerMajor {
            get { return appVerMajor_; }
            set {
                appVerMajor_ = value;
            }
        }

        /// <summary>Field number for the "app_ver_minor" field.</summary>
        public const int AppVerMinorFieldNumber = 5;
        private uint appVerMinor_;
        [System.Diagnostics.DebuggerNonUserCode()]
        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public uint AppVerMinor {
            get { return appVerMinor_; }
            set {
                appVerMinor_ = value;
            }
        }

        /// <summary>Field number for the "app_ver_revision" field.</summary>
        public const int AppVerRevisionFieldNumber = 6;
        private uint appVerRevision_;
        [System.Diagnostics.DebuggerNonUserCode()]
        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public uint AppVerRevision {
            get { return appVerRevision_; }
            set {
                appVerRevision_ = value;
            }
        }

        /// <summary>Field number for the "updater_ver_major" field.</summary>
        public const int UpdaterVerMajorFieldNumber = 7;
        private uint updaterVerMajor_;
        [System.Diagnostics.DebuggerNonUserCode()]
        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public uint UpdaterVerMajor {
            get { return updaterVerMajor_; }
            set {
                updaterVerMajor_ = value;
            }
        }

        /// <summary>Field number for the "updater_ver_minor" field.</summary>
        public const int UpdaterVerMinorFieldNumber = 8;
        private uint updaterVerMinor_;
        [System.Diagnostics.DebuggerNonUserCode()]
        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public uint UpdaterVerMinor {
            get { return updaterVerMinor_; }
            set {
                updaterVerMinor_ = value;
            }
        }

        /// <summary>Field number for the "updater_ver_revision" field.</summary>
        public const int UpdaterVerRevisionFieldNumber = 9;
        private uint updaterVerRevision_;
        [System.Diagnostics.DebuggerNonUserCode()]
        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public uint UpdaterVerRevision {
            get { return updaterVerRevision_; }
            set {
                updaterVerRevision_ = value;
            }
        }

        /// <summary>Field number for the "tu_ver_major" field.</summary>
        public const int TuVerMajorFieldNumber = 10;
        private uint tuVerMajor_;
        [System.Diagnostics.DebuggerNonUserCode()]
        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public uint TuVerMajor {
            get { return tuVerMajor_; }
            set {
                tuVerMajor_ = value;
            }
        }

        /// <summary>Field number for the "tu_ver_minor" field.</summary>
        public const int TuVerMinorFieldNumber = 11;
        private uint tuVerMinor_;
        [System.Diagnostics.DebuggerNonUserCode()]
        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public uint TuVerMinor {
            get { return tuVerMinor_; }
            set {
                tuVerMinor_ = value;
            }
        }

        /// <summary>Field number for the "tu_ver_revision" field.</summary>
        public const int TuVerRevisionFieldNumber = 12;
        private uint tuVerRevision_;
        [System.Diagnostics.DebuggerNonUserCode()]
        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public uint TuVerRevision {
            get { return tuVerRevision_; }
            set {
                tuVerRevision_ = value;
            }
        }

        /// <summary>Field number for the "os_build_date" field.</summary>
        public const int OsBuildDateFieldNumber = 13;
        private uint osBuildDate_;
        [System.Diagnostics.DebuggerNonUserCode()]
        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public uint OsBuildDate {
            get { return osBuildDate_; }
            set {
                osBuildDate_ = value;
            }
        }

        /// <summary>Field number for the "recovery_os_build_date" field.</summary>
        public const int RecoveryOsBuildDateFieldNumber = 14;
        private uint recoveryOsBuildDate_;
        [System.Diagnostics.DebuggerNonUserCode()]
        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public uint RecoveryOsBuildDate {
            get { return recoveryOsBuildDate_; }
            set {
                recoveryOsBuildDate_ = value;
            }
        }

        /// <summary>Field number for the "dac_calibration" field.</summary>
        public const int DacCalibrationFieldNumber = 15;
        private uint dacCalibration_;
        [System.Diagnostics.DebuggerNonUserCode()]
        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public uint DacCalibration {
            get { return dacCalibration_; }
            set {
                dacCalibration_ = value;
            }
        }

        /// <summary>Field number for the "batt_calibration" field.</summary>
        public const int BattCalibrationFieldNumber = 16;
        private uint battCalibration_;
        [System.Diagnostics.DebuggerNonUserCode()]
        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public uint BattCalibration {
            get { return battCalibration_; }
            set {
                battCalibration_ = value;
            }
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override bool Equals(object other) {
            return Equals(other as RespInfoHwSw);
        }
        [System.Diagnostics.DebuggerNonUserCode()]
        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public bool Equals(RespInfoHwSw other) {
            if (ReferenceEquals(other, null)) {
                return false;
            }
            if (ReferenceEquals(other, this)) {
                return true;
            }
            if (Serialno != other.Serialno) return false;
            if (Hostname != other.Hostname) return false;
            if (Csd != other.Csd) return false;
            if (AppVerMajor != other.AppVerMajor) return false;
            if (AppVerMinor != other.AppVerMinor) return false;
            if (AppVerRevision != other.AppVerRevision) return false;
            if (UpdaterVerMajor != other.UpdaterVerMajor) return false;
            if (UpdaterVerMinor != other.UpdaterVerMinor) return false;
            if (UpdaterVerRevision != other.UpdaterVerRevision) return false;
            if (TuVerMajor != other.TuVerMajor) return false;
            if (TuVerMinor != other.TuVerMinor) return false;
            if (TuVerRevision != other.TuVerRevision) return false;
            if (OsBuildDate != other.OsBuildDate) return false;
            if (RecoveryOsBuildDate != other.RecoveryOsBuildDate) return false;
            if (DacCalibration != other.DacCalibration) return false;
            if (BattCalibration != other.BattCalibration) return false;
            return Equals(_unknownFields, other._unknownFields);
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override int GetHashCode() {
            int hash = 1;
            if (Serialno != 0) hash ^= Serialno.GetHashCode();
            if (Hostname.Length != 0) hash ^= Hostname.GetHashCode();
            if (Csd != 0) hash ^= Csd.GetHashCode();
            if (AppVerMajor != 0) hash ^= AppVerMajor.GetHashCode();
            if (AppVerMinor != 0) hash ^= AppVerMinor.GetHashCode();
            if (AppVerRevision != 0) hash ^= AppVerRevision.GetHashCode();
            if (UpdaterVerMajor != 0) hash ^= UpdaterVerMajor.GetHashCode();
            if (UpdaterVerMinor != 0) hash ^= UpdaterVerMinor.GetHashCode();
            if (UpdaterVerRevision != 0) hash ^= UpdaterVerRevision.GetHashCode();
            if (TuVerMajor != 0) hash ^= TuVerMajor.GetHashCode();
            if (TuVerMinor != 0) hash ^= TuVerMinor.GetHashCode();
            if (TuVerRevision != 0) hash ^= TuVerRevision.GetHashCode();
            if (OsBuildDate != 0) hash ^= OsBuildDate.GetHashCode();
            if (RecoveryOsBuildDate != 0) hash ^= RecoveryOsBuildDate.GetHashCode();
            if (DacCalibration != 0) hash ^= DacCalibration.GetHashCode();
            if (BattCalibration != 0) hash ^= BattCalibration.GetHashCode();
            if (_unknownFields != null) {
                hash ^= _unknownFields.GetHashCode();
            }
            return hash;
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public override string ToString() {
            return Google.Protobuf.JsonFormatter.ToDiagnosticString(this);
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void WriteTo(pb::CodedOutputStream output) {
            output.WriteRawMessage(this);
        }
        [System.Diagnostics.DebuggerNonUserCode()]
        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        void pb::IBufferMessage.InternalWriteTo(ref pb::WriteContext output) {
            if (Serialno != 0) {
                output.WriteRawTag(8);
                output.WriteUInt32(Serialno);
            }
            if (Hostname.Length != 0) {
                output.WriteRawTag(18);
                output.WriteString(Hostname);
            }
            if (Csd != 0) {
                output.WriteRawTag(24);
                output.WriteUInt32(Csd);
            }
            if (AppVerMajor != 0) {
                output.WriteRawTag(32);
                output.WriteUInt32(AppVerMajor);
            }
            if (AppVerMinor != 0) {
                output.WriteRawTag(40);
                output.WriteUInt32(AppVerMinor);
            }
            if (AppVerRevision != 0) {
                output.WriteRawTag(48);
                output.WriteUInt32(AppVerRevision);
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
            if (TuVerMajor != 0) {
                output.WriteRawTag(80);
                output.WriteUInt32(TuVerMajor);
            }
            if (TuVerMinor != 0) {
                output.WriteRawTag(88);
                output.WriteUInt32(TuVerMinor);
            }
            if (TuVerRevision != 0) {
                output.WriteRawTag(96);
                output.WriteUInt32(TuVerRevision);
            }
            if (OsBuildDate != 0) {
                output.WriteRawTag(104);
                output.WriteUInt32(OsBuildDate);
            }
            if (RecoveryOsBuildDate != 0) {
                output.WriteRawTag(112);
                output.WriteUInt32(RecoveryOsBuildDate);
            }
            if (DacCalibration != 0) {
                output.WriteRawTag(120);
                output.WriteUInt32(DacCalibration);
            }
            if (BattCalibration != 0) {
                output.WriteRawTag(128, 1);
                output.WriteUInt32(BattCalibration);
            }
            if (_unknownFields != null) {
                _unknownFields.WriteTo(ref output);
            }
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public int CalculateSize() {
            int size = 0;
            if (Serialno != 0) {
                size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Serialno);
            }
            if (Hostname.Length != 0) {
                size += 1 + pb::CodedOutputStream.ComputeStringSize(Hostname);
            }
            if (Csd != 0) {
                size += 1 + pb::CodedOutputStream.ComputeUInt32Size(Csd);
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
            if (UpdaterVerMajor != 0) {
                size += 1 + pb::CodedOutputStream.ComputeUInt32Size(UpdaterVerMajor);
            }
            if (UpdaterVerMinor != 0) {
                size += 1 + pb::CodedOutputStream.ComputeUInt32Size(UpdaterVerMinor);
            }
            if (UpdaterVerRevision != 0) {
                size += 1 + pb::CodedOutputStream.ComputeUInt32Size(UpdaterVerRevision);
            }
            if (TuVerMajor != 0) {
                size += 1 + pb::CodedOutputStream.ComputeUInt32Size(TuVerMajor);
            }
            if (TuVerMinor != 0) {
                size += 1 + pb::CodedOutputStream.ComputeUInt32Size(TuVerMinor);
            }
            if (TuVerRevision != 0) {
                size += 1 + pb::CodedOutputStream.ComputeUInt32Size(TuVerRevision);
            }
            if (OsBuildDate != 0) {
                size += 1 + pb::CodedOutputStream.ComputeUInt32Size(OsBuildDate);
            }
            if (RecoveryOsBuildDate != 0) {
                size += 1 + pb::CodedOutputStream.ComputeUInt32Size(RecoveryOsBuildDate);
            }
            if (DacCalibration != 0) {
                size += 1 + pb::CodedOutputStream.ComputeUInt32Size(DacCalibration);
            }
            if (BattCalibration != 0) {
                size += 2 + pb::CodedOutputStream.ComputeUInt32Size(BattCalibration);
            }
            if (_unknownFields != null) {
                size += _unknownFields.CalculateSize();
            }
            return size;
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(RespInfoHwSw other) {
            if (other == null) {
                return;
            }
            if (other.Serialno != 0) {
                Serialno = other.Serialno;
            }
            if (other.Hostname.Length != 0) {
                Hostname = other.Hostname;
            }
            if (other.Csd != 0) {
                Csd = other.Csd;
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
            if (other.UpdaterVerMajor != 0) {
                UpdaterVerMajor = other.UpdaterVerMajor;
            }
            if (other.UpdaterVerMinor != 0) {
                UpdaterVerMinor = other.UpdaterVerMinor;
            }
            if (other.UpdaterVerRevision != 0) {
                UpdaterVerRevision = other.UpdaterVerRevision;
            }
            if (other.TuVerMajor != 0) {
                TuVerMajor = other.TuVerMajor;
            }
            if (other.TuVerMinor != 0) {
                TuVerMinor = other.TuVerMinor;
            }
            if (other.TuVerRevision != 0) {
                TuVerRevision = other.TuVerRevision;
            }
            if (other.OsBuildDate != 0) {
                OsBuildDate = other.OsBuildDate;
            }
            if (other.RecoveryOsBuildDate != 0) {
                RecoveryOsBuildDate = other.RecoveryOsBuildDate;
            }
            if (other.DacCalibration != 0) {
                DacCalibration = other.DacCalibration;
            }
            if (other.BattCalibration != 0) {
                BattCalibration = other.BattCalibration;
            }
            _unknownFields = Google.Protobuf.UnknownFieldSet.MergeFrom(_unknownFields, other._unknownFields);
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        public void MergeFrom(pb::CodedInputStream input) {
            input.ReadRawMessage(this);
        }
        [System.Diagnostics.DebuggerNonUserCode()]
        [System.CodeDom.Compiler.GeneratedCode("protoc", null)]
        void pb::IBufferMessage.InternalMergeFrom(ref pb::ParseContext input) {
            uint tag;
            while ((tag = input.ReadTag()) != 0) {
                switch(tag) {
                    default:
                        _unknownFields = Google.Protobuf.UnknownFieldSet.MergeFieldFrom(_unknownFields, ref input);
                        break;
                    case 8: {
                        Serialno = input.ReadUInt32();
                        break;
                    }
                    case 18: {
                        Hostname = input.ReadString();
                        break;
                    }
                    case 24: {
                        Csd = input.ReadUInt32();
                        break;
                    }
                    case 32: {
                        AppVerMajor = input.ReadUInt32();
                        break;
                    }
                    case 40: {
                        AppVerMinor = input.ReadUInt32();
                        break;
                    }
                    case 48: {
                        AppVerRevision = input.ReadUInt32();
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
                    case 80: {
                        TuVerMajor = input.ReadUInt32();
                        break;
                    }
                    case 88: {
                        TuVerMinor = input.ReadUInt32();
                        break;
                    }
                    case 96: {
                        TuVerRevision = input.ReadUInt32();
                        break;
                    }
                    case 104: {
                        OsBuildDate = input.ReadUInt32();
                        break;
                    }
                    case 112: {
                        RecoveryOsBuildDate = input.ReadUInt32();
                        break;
                    }
                    case 120: {
                        DacCalibration = input.ReadUInt32();
                        break;
                    }
                    case 128: {
                        BattCalibration = input.ReadUInt32();
                        break;
                    }
                }
            }
        }
    }
}
