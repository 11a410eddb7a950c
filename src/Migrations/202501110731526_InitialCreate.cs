/*
 * Defines an Entity Framework 6 migration that builds the initial schema of four tables: Projeler
 * as the parent, and Faturalar, Odemeler and Butcelar, each tied to it by a required ProjeId
 * foreign key. Up creates the parent before its children, and Down removes constraints and indexes
 * before dropping tables in reverse order. The migrations runner calls Up to apply this step and
 * Down to roll it back.
 */
namespace DrasaVex.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class InitialCreate : DbMigration
    {
        /// <summary>
        /// Projeler is created first because each later ForeignKey call references dbo.Projeler and
        /// would fail if that table did not exist yet.
        /// </summary>
        public override void Up()
        {
            // Money columns use precision 18 and scale 2, so they hold two decimal places and up
            // to 16 integer digits, such as 12345.67; identity lets the database assign ProjeId.
            CreateTable(
                "dbo.Projeler",
                c => new
                    {
                        ProjeId = c.Int(nullable: false, identity: true),
                        ProjeAdi = c.String(nullable: false, maxLength: 200),
                        ProjeKodu = c.String(nullable: false, maxLength: 50),
                        Aciklama = c.String(maxLength: 500),
                        BaslangicTarihi = c.DateTime(),
                        BitisTarihi = c.DateTime(),
                        PlanlanmisMaliyet = c.Decimal(nullable: false, precision: 18, scale: 2),
                        GerceklesenMaliyet = c.Decimal(nullable: false, precision: 18, scale: 2),
                        YuzdeTamamlanma = c.Int(nullable: false),
                        Durum = c.Int(nullable: false),
                        OlusturmaTarihi = c.DateTime(),
                        GuncellemeTarihi = c.DateTime(),
                    })
                .PrimaryKey(t => t.ProjeId);
            
            // With cascadeDelete, deleting a Projeler row also deletes its Faturalar rows; the
            // index on ProjeId supports lookups by project.
            CreateTable(
                "dbo.Faturalar",
                c => new
                    {
                        FaturaId = c.Int(nullable: false, identity: true),
                        ProjeId = c.Int(nullable: false),
                        FaturaNo = c.String(nullable: false, maxLength: 50),
                        FaturaTarihi = c.DateTime(),
                        Tur = c.Int(nullable: false),
                        Tutar = c.Decimal(nullable: false, precision: 18, scale: 2),
                        KdvTutari = c.Decimal(nullable: false, precision: 18, scale: 2),
                        GenelToplam = c.Decimal(nullable: false, precision: 18, scale: 2),
                        OdemeDurumu = c.Boolean(nullable: false),
                        OdemeTarihi = c.DateTime(),
                        TedarikciAdi = c.String(maxLength: 200),
                        MusteriAdi = c.String(maxLength: 200),
                        Aciklama = c.String(maxLength: 500),
                    })
                .PrimaryKey(t => t.FaturaId)
                .ForeignKey("dbo.Projeler", t => t.ProjeId, cascadeDelete: true)
                .Index(t => t.ProjeId);
            
            // Same pattern as Faturalar: required ProjeId, cascade delete from Projeler and an
            // index on the key column.
            CreateTable(
                "dbo.Odemeler",
                c => new
                    {
                        OdemeId = c.Int(nullable: false, identity: true),
                        ProjeId = c.Int(nullable: false),
                        OdemeTarihi = c.DateTime(),
                        Tutar = c.Decimal(nullable: false, precision: 18, scale: 2),
                        OdemeYontemi = c.String(maxLength: 50),
                        Aciklama = c.String(maxLength: 500),
                    })
                .PrimaryKey(t => t.OdemeId)
                .ForeignKey("dbo.Projeler", t => t.ProjeId, cascadeDelete: true)
                .Index(t => t.ProjeId);
            
            // This table also cascades from Projeler, so removing a project removes its Butcelar
            // rows along with its Faturalar and Odemeler rows.
            CreateTable(
                "dbo.Butcelar",
                c => new
                    {
                        ButceId = c.Int(nullable: false, identity: true),
                        ProjeId = c.Int(nullable: false),
                        MalzemeAdi = c.String(nullable: false, maxLength: 200),
                        Miktar = c.Decimal(nullable: false, precision: 18, scale: 2),
                        BirimFiyat = c.Decimal(nullable: false, precision: 18, scale: 2),
                        ToplamFiyat = c.Decimal(nullable: false, precision: 18, scale: 2),
                    })
                .PrimaryKey(t => t.ButceId)
                .ForeignKey("dbo.Projeler", t => t.ProjeId, cascadeDelete: true)
                .Index(t => t.ProjeId);
            
        }
        
        /// <summary>
        /// Foreign keys are dropped first because a table that a constraint still references cannot
        /// be dropped.
        /// </summary>
        public override void Down()
        {
            DropForeignKey("dbo.Butcelar", "ProjeId", "dbo.Projeler");
            DropForeignKey("dbo.Odemeler", "ProjeId", "dbo.Projeler");
            DropForeignKey("dbo.Faturalar", "ProjeId", "dbo.Projeler");
            // The indexes that Up created are dropped explicitly before their tables.
            DropIndex("dbo.Butcelar", new[] { "ProjeId" });
            DropIndex("dbo.Odemeler", new[] { "ProjeId" });
            DropIndex("dbo.Faturalar", new[] { "ProjeId" });
            DropTable("dbo.Butcelar");
            DropTable("dbo.Odemeler");
            DropTable("dbo.Faturalar");
            // Projeler is dropped last, once no child table references it.
            DropTable("dbo.Projeler");
        }
    }
}
