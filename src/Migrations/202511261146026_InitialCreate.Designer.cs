namespace DrasaVex.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Builders;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Data.Entity.Migrations.Model;
    using System.Resources;
    using Catalog;

    public sealed partial class InitialCreate : DbMigration, IMigrationMetadata
    {
        private sealed partial class ColumnDefinitions
        {
            internal ColumnModelThirteenTuple<ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel> BuildFullColumnSet(ColumnBuilder column)
            {
                ColumnModel first = CreateIntColumn(column, 5916, 5920);
                ColumnModel second = CreateIntColumn(column, 5924, 5928);
                ColumnModel third = CreateIntColumn(column, 5932, 5936);
                ColumnModel fourth = CreateStringColumn(column, 5940);
                ColumnModel fifth = CreateStringColumn(column, 5944);
                ColumnModel sixth = CreateStringColumn(column, 5948);
                ColumnModel seventh = CreateStringColumn(column, 5952);
                ColumnModel eighth = CreateUnboundedStringColumn(column);
                ColumnModel ninth = CreateIntColumn(column, 5956, 5960);
                ColumnModel tenth = CreateStringColumn(column, 5964);
                ColumnModel eleventh = CreateStringColumn(column, 5968);
                ColumnModel twelfth = CreateStringColumn(column, 5972);
                return new ColumnModelThirteenTuple<ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel>(first, second, third, fourth, fifth, sixth, seventh, eighth, ninth, tenth, eleventh, twelfth, CreateStringColumn(column, 5976));
            }

            internal ImageServiceKey<ColumnModel, ColumnModel, ColumnModel> BuildPartialColumnSet(ColumnBuilder column)
            {
                ColumnModel first = CreateIntColumn(column, 5980, 5984);
                ColumnModel second = CreateIntColumn(column, 5988, 5992);
                return new ImageServiceKey<ColumnModel, ColumnModel, ColumnModel>(first, second, CreateStringColumn(column, 5996));
            }

            internal ServiceCategoryEntry<ColumnModel, ColumnModel, ColumnModel, ColumnModel> BuildCompactColumnSet(ColumnBuilder column)
            {
                ColumnModel first = CreateIntColumn(column, 6000, 6004);
                ColumnModel second = CreateStringColumn(column, 6008);
                ColumnModel third = CreateIntColumn(column, 6012, 6016);
                return new ServiceCategoryEntry<ColumnModel, ColumnModel, ColumnModel, ColumnModel>(first, second, third, CreateStringColumn(column, 6020));
            }

            internal ReviewRow<ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel> BuildAuditColumnSet(ColumnBuilder column)
            {
                ColumnModel first = CreateIntColumn(column, 6024, 6028);
                ColumnModel second = CreateStringColumn(column, 6032);
                ColumnModel third = CreateStringColumn(column, 6036);
                ColumnModel fourth = CreateStringColumn(column, 6040);
                ColumnModel fifth = CreateStringColumn(column, 6044);
                return new ReviewRow<ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel>(first, second, third, fourth, fifth, CreateIntColumn(column, 6048, 6052));
            }

            private static ColumnModel CreateIntColumn(ColumnBuilder column, int nullableOffset, int identityOffset)
            {
                bool? nullable = EmbeddedData.ReadInt32(nullableOffset) != 0;
                int identity = EmbeddedData.ReadInt32(identityOffset);
                int? defaultValue = null;
                NullableIntReset.ResetValue(ref defaultValue);
                return column.Int(nullable, identity != 0, defaultValue, null, null, null, AnnotationsHolder.Annotations);
            }

            private static ColumnModel CreateStringColumn(ColumnBuilder column, int maxLengthOffset)
            {
                bool? flag = null;
                NullableBoolResetter.ResetNullableBool(ref flag);
                bool? nullable = flag;
                int? maxLength = EmbeddedData.ReadInt32(maxLengthOffset);
                NullableBoolResetter.ResetNullableBool(ref flag);
                bool? fixedLength = flag;
                NullableBoolResetter.ResetNullableBool(ref flag);
                return column.String(nullable, maxLength, fixedLength, flag, null, null, null, null, AnnotationsHolder.Annotations);
            }

            private static ColumnModel CreateUnboundedStringColumn(ColumnBuilder column)
            {
                bool? flag = null;
                NullableBoolResetter.ResetNullableBool(ref flag);
                bool? nullable = flag;
                int? maxLength = null;
                NullableIntReset.ResetValue(ref maxLength);
                NullableBoolResetter.ResetNullableBool(ref flag);
                bool? fixedLength = flag;
                NullableBoolResetter.ResetNullableBool(ref flag);
                return column.String(nullable, maxLength, fixedLength, flag, null, null, null, null, AnnotationsHolder.Annotations);
            }
        }
    }
}
