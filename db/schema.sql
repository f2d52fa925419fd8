CREATE TABLE IF NOT EXISTS contracts (market_segment_id varchar(10), token varchar(20), underlying_token varchar(20));
