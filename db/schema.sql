-- The POS tables that the e-journal report reads, with the columns its queries name.
CREATE TABLE IF NOT EXISTS ordertransaction (
    TransactionID INT NOT NULL,
    ComputerID INT NOT NULL,
    ShopID INT NOT NULL,
    SaleDate DATE NOT NULL,
    TransactionStatusID INT NOT NULL,
    DocType INT NOT NULL,
    ReceiptYear INT NOT NULL,
    ReceiptMonth INT NOT NULL,
    ReceiptID INT NOT NULL,
    PRIMARY KEY (TransactionID, ComputerID, ShopID)
);

CREATE TABLE IF NOT EXISTS documenttype (
    DocumentTypeID INT NOT NULL,
    ComputerID INT NOT NULL,
    LangID INT NOT NULL,
    DocumentTypeHeader VARCHAR(20) NOT NULL,
    PRIMARY KEY (DocumentTypeID, ComputerID, LangID)
);

CREATE TABLE IF NOT EXISTS eprintreceipttransactiondetail (
    TransactionID INT NOT NULL,
    ComputerID INT NOT NULL,
    ShopID INT NOT NULL,
    SaleDate DATE NOT NULL,
    ReceiptNumber VARCHAR(50) NOT NULL,
    PRIMARY KEY (TransactionID, ComputerID, ShopID)
);

CREATE TABLE IF NOT EXISTS ordertransactionfulltaxinvoice (
    FullTaxInvoiceID INT NOT NULL,
    FullTaxInvoiceComputerID INT NOT NULL,
    ShopID INT NOT NULL,
    ComputerID INT NOT NULL,
    InvoiceDate DATE NOT NULL,
    DocType INT NOT NULL,
    ReceiptYear INT NOT NULL,
    ReceiptMonth INT NOT NULL,
    ReceiptID INT NOT NULL,
    PRIMARY KEY (FullTaxInvoiceID, FullTaxInvoiceComputerID, ShopID)
);

CREATE TABLE IF NOT EXISTS eprintfulltaxinvoicedetail (
    FullTaxInvoiceID INT NOT NULL,
    FullTaxInvoiceComputerID INT NOT NULL,
    ShopID INT NOT NULL,
    InvoiceDate DATE NOT NULL,
    FullTaxInvoiceReceiptNumber VARCHAR(50) NOT NULL,
    PRIMARY KEY (FullTaxInvoiceID, FullTaxInvoiceComputerID, ShopID)
);
