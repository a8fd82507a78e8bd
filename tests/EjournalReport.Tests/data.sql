-- The tests' own rows: shops 901 to 903 on 2026-12-01, and shop 901 on 2026-12-02.
DELETE FROM ordertransaction WHERE ShopID BETWEEN 901 AND 903;
DELETE FROM documenttype WHERE ComputerID = 90;
DELETE FROM eprintreceipttransactiondetail WHERE ShopID BETWEEN 901 AND 903;
DELETE FROM ordertransactionfulltaxinvoice WHERE ShopID BETWEEN 901 AND 903;
DELETE FROM eprintfulltaxinvoicedetail WHERE ShopID BETWEEN 901 AND 903;

INSERT INTO documenttype (DocumentTypeID, ComputerID, LangID, DocumentTypeHeader) VALUES
    (8, 90, 2, 'RC'), (8, 90, 1, 'EN'), (9, 90, 2, 'FT'), (9, 90, 1, 'EF');

-- (TransactionID, ComputerID, ShopID, SaleDate, TransactionStatusID, DocType, ReceiptYear, ReceiptMonth, ReceiptID)
INSERT INTO ordertransaction VALUES
    (1, 90, 901, '2026-12-01', 2, 8, 2026, 12, 1),
    (2, 90, 901, '2026-12-01', 5, 8, 2026, 12, 2),
    (3, 90, 901, '2026-12-01', 8, 8, 2026, 12, 3),
    (4, 90, 901, '2026-12-01', 1, 8, 2026, 12, 4),
    (5, 90, 901, '2026-12-01', 2, 8, 2026, 12, 0),
    (6, 90, 902, '2026-12-01', 2, 8, 2026, 12, 6),
    (7, 90, 901, '2026-12-02', 2, 8, 2026, 12, 7),
    (1, 90, 903, '2026-12-01', 2, 8, 2026, 12, 1);

INSERT INTO eprintreceipttransactiondetail (TransactionID, ComputerID, ShopID, SaleDate, ReceiptNumber) VALUES
    (1, 90, 901, '2026-12-01', 'RC122026/000001'),
    (3, 90, 901, '2026-12-01', 'RC122026/000003'),
    (6, 90, 902, '2026-12-01', 'RC122026/000006'),
    (1, 90, 903, '2026-12-01', 'RC122026/000001'),
    (8, 90, 903, '2026-12-01', 'RC122026/000008');

-- (FullTaxInvoiceID, FullTaxInvoiceComputerID, ShopID, ComputerID, InvoiceDate, DocType, ReceiptYear, ReceiptMonth, ReceiptID)
INSERT INTO ordertransactionfulltaxinvoice VALUES
    (1, 90, 901, 90, '2026-12-01', 9, 2026, 12, 1),
    (2, 90, 901, 90, '2026-12-01', 9, 2026, 12, 2),
    (3, 90, 902, 90, '2026-12-01', 9, 2026, 12, 3),
    (1, 90, 903, 90, '2026-12-01', 9, 2026, 12, 1);

INSERT INTO eprintfulltaxinvoicedetail (FullTaxInvoiceID, FullTaxInvoiceComputerID, ShopID, InvoiceDate, FullTaxInvoiceReceiptNumber) VALUES
    (1, 90, 901, '2026-12-01', 'FT122026/000001'),
    (3, 90, 902, '2026-12-01', 'FT122026/000003'),
    (1, 90, 903, '2026-12-01', 'FT122026/000001'),
    (2, 90, 903, '2026-12-01', 'FT122026/000002');
