using System;
using System.Data.Entity.Migrations;
using System.Data.Entity.Migrations.Builders;
using System.Data.Entity.Migrations.Infrastructure;
using System.Data.Entity.Migrations.Model;
using Catalog;

namespace DrasaVex.Migrations
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("EntityFramework.Migrations", "6.2.0-61023")]
    public sealed partial class InitialCreate : DbMigration, IMigrationMetadata
    {
        [Serializable]
        private sealed class ColumnDefinitions
        {
            internal SocialProfile<ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel> DefineMainColumns(ColumnBuilder builder)
            {
                int? intDefault = null;
                bool? textFlag = null;

                ColumnModel id = IntColumn(builder, 5728, 5732, ref intDefault);
                ColumnModel text1 = TextColumn(builder, 5736, ref textFlag);
                ColumnModel text2 = TextColumn(builder, 5740, ref textFlag);
                ColumnModel text3 = TextColumn(builder, 5744, ref textFlag);
                ColumnModel text4 = TextColumn(builder, 5748, ref textFlag);
                ColumnModel text5 = TextColumn(builder, 5752, ref textFlag);
                ColumnModel text6 = TextColumn(builder, 5756, ref textFlag);
                ColumnModel text7 = TextColumn(builder, 5760, ref textFlag);
                ColumnModel text8 = TextColumn(builder, 5764, ref textFlag);
                ColumnModel last = IntColumn(builder, 5768, 5772, ref intDefault);

                return new SocialProfile<ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel>(
                    id, text1, text2, text3, text4, text5, text6, text7, text8, last);
            }

            internal ProjectCategoryRecord<ColumnModel, ColumnModel, ColumnModel, ColumnModel> DefineShortColumns(ColumnBuilder builder)
            {
                int? intDefault = null;
                bool? textFlag = null;

                ColumnModel id = IntColumn(builder, 5776, 5780, ref intDefault);
                ColumnModel firstText = TextColumn(builder, 5784, ref textFlag);
                ColumnModel number = IntColumn(builder, 5788, 5792, ref intDefault);
                ColumnModel secondText = TextColumn(builder, 5796, ref textFlag);

                return new ProjectCategoryRecord<ColumnModel, ColumnModel, ColumnModel, ColumnModel>(id, firstText, number, secondText);
            }

            internal ProjectDetailRecord<ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel> DefineCompactColumns(ColumnBuilder builder)
            {
                int? intDefault = null;
                bool? textFlag = null;

                ColumnModel id = IntColumn(builder, 5800, 5804, ref intDefault);
                ColumnModel reference = IntColumn(builder, 5808, 5812, ref intDefault);
                ColumnModel firstText = TextColumn(builder, 5816, ref textFlag);
                ColumnModel secondText = TextColumn(builder, 5820, ref textFlag);
                ColumnModel last = IntColumn(builder, 5824, 5828, ref intDefault);

                return new ProjectDetailRecord<ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel>(id, reference, firstText, secondText, last);
            }

            private static ColumnModel IntColumn(ColumnBuilder builder, int nullableKey, int identityKey, ref int? defaultValue)
            {
                bool? nullable = EmbeddedData.ReadInt32(nullableKey) != 0;
                bool identity = EmbeddedData.ReadInt32(identityKey) != 0;
                NullableIntReset.ResetValue(ref defaultValue);
                return builder.Int(nullable, identity, defaultValue, null, null, null, AnnotationsHolder.Annotations);
            }

            private static ColumnModel TextColumn(ColumnBuilder builder, int maxLengthKey, ref bool? flag)
            {
                NullableBoolResetter.ResetNullableBool(ref flag);
                bool? nullable = flag;
                int? maxLength = EmbeddedData.ReadInt32(maxLengthKey);
                NullableBoolResetter.ResetNullableBool(ref flag);
                bool? fixedLength = flag;
                NullableBoolResetter.ResetNullableBool(ref flag);
                return builder.String(nullable, maxLength, fixedLength, flag, null, null, null, null, AnnotationsHolder.Annotations);
            }
        }
    }
}
